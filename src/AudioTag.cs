/*
 * Turns inspector-filled parallel lists into tag-keyed lookups of resource path and volume for the
 * audio manager. Awake pairs each key with the path and volume at the same index, clamping volume
 * to 0–1, so the tables are built before the manager's Start makes lookups.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioTag : MonoBehaviour
{
    public List<string> bgmTagStrings = new List<string>();
    public List<BGM_TAG> bgmKeys = new List<BGM_TAG>();
    public List<string> bgmValues = new List<string>();
    public List<float> bgmVolume = new List<float>();

    public List<string> seTagStrings = new List<string>();
    public List<SE_TAG> seKeys = new List<SE_TAG>();
    public List<string> seValues = new List<string>();
    public List<float> seVolume = new List<float>();

    private Dictionary<BGM_TAG, string> bgmResoucesDic = new Dictionary<BGM_TAG, string>();
    private Dictionary<BGM_TAG, float> bgmVolumeDic = new Dictionary<BGM_TAG, float>();
    private Dictionary<SE_TAG, string> seResoucesDic = new Dictionary<SE_TAG, string>();
    private Dictionary<SE_TAG, float> seVolumeDic = new Dictionary<SE_TAG, float>();


	void Awake () 
    {

        // Each value list must be at least as long as its key list; a tag listed twice keeps its
        // last entry.
        for (int i = 0; i < bgmKeys.Count; i++)
        {
            BGM_TAG tag = bgmKeys[i];
            string res = bgmValues[i];
            bgmResoucesDic[tag] = res;
        }

        for (int i = 0; i < bgmKeys.Count; i++)
        {
            BGM_TAG tag = bgmKeys[i];
            float volume = bgmVolume[i];
            // E.g. 1.5 becomes 1 and -0.2 becomes 0.
            volume = Mathf.Clamp01(volume);
            bgmVolumeDic[tag] = volume;
        }

        for (int i = 0; i < seKeys.Count; i++)
        {
            SE_TAG tag = seKeys[i];
            string res = seValues[i];
            seResoucesDic[tag] = res;
        }

        for (int i = 0; i < seKeys.Count; i++)
        {
            SE_TAG tag = seKeys[i];
            float volume = seVolume[i];
            volume = Mathf.Clamp01(volume);
            seVolumeDic[tag] = volume;
        }
	}

    public string getBGMFilePath(BGM_TAG tag)
    {
        // NONE returns the "None" sentinel the manager checks; any other tag missing from the
        // lists makes the dictionary lookup throw KeyNotFoundException.
        if (tag == BGM_TAG.NONE)
            return "None";

        return bgmResoucesDic[tag];
    }

    public float getBGMVolume(BGM_TAG tag)
    {
        // NONE yields volume 0 instead of a lookup.
        if (tag == BGM_TAG.NONE)
            return 0.0f;

        return bgmVolumeDic[tag];
    }


    public string getSEFilePath(SE_TAG tag)
    {
        if (tag == SE_TAG.NONE)
            return "None";

        return seResoucesDic[tag];
    }

    public float getSEVolume(SE_TAG tag)
    {
        if (tag == SE_TAG.NONE)
            return 0.0f;

        return seVolumeDic[tag];
    }
}
