/*
 * Property attribute carrying one label string, stored unchanged from its constructor.
 */
using UnityEngine;
public class Label : PropertyAttribute
{
    public string label;
    public Label(string label)
    {
        this.label = label;
    }
}
