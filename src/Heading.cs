/*
 * Property attribute storing a header and optional text; text stays null with one argument.
 */
using UnityEngine;
public class Heading : PropertyAttribute {
    public string headerText;
    public string text;
    public Heading(string header){
        headerText = header;
    }
    public Heading(string header, string text){
        headerText = header;
        this.text = text;
    }
}
