/*
 * Plays looping background music and pooled sound effects from one persistent game object,
 * resolving each tag to a resource path and base volume through the AudioTag component on the same
 * object. Clips are loaded with Resources.Load on first use and kept in two path-keyed caches
 * until unloaded. Start must run before any play call, since it creates the BGM source and the
 * fixed pool of SE sources and then applies the saved on/off settings. LateUpdate clears the
 * per-frame count that limits and softens repeats of the same effect.
 */
using UnityEngine; 
using System.Collections;
using System.Collections.Generic;

public class AudioManager : Singleton<AudioManager>
{
    /// <summary>
    /// Single looping source shared by all BGM calls; every play, fade and volume change acts on
    /// it, so starting a new track replaces the current one.
    /// </summary>
    private MyAudioSource BGMSource;
    /// <summary>
    /// Fixed pool sized by maxPlayingSENum; an effect only plays on an idle source, so the pool
    /// length caps how many effects sound at once.
    /// </summary>
    private MyAudioSource[] SESources;


    /// <summary>
    /// Keyed by resource path, not by tag, so two tags that share a path share one cached clip.
    /// </summary>
    private Dictionary<string, AudioClip> BGMCasheDic = new Dictionary<string, AudioClip>();
    private Dictionary<string, AudioClip> SECasheDic = new Dictionary<string, AudioClip>();

    [Label("BGM マスターボリューム")]
    [SerializeField, Range(0f, 1f)]
    private float MasterBGMVolume = 1.0f;
    [Label("SE マスターボリューム")]
    [SerializeField, Range(0f, 1f)]
    private float MasterSEVolume = 1.0f;

    /// <summary>
    /// Per-tag base volume of the last BGM started, kept so setBGMVolume and resetBGMVolume can
    /// rescale without looking the tag up again.
    /// </summary>
    private float bgmVolume = 1.0f;


    [Label("SEを鳴らせる最大数")]
    [SerializeField]
    private int maxPlayingSENum = 10;
    /// <summary>
    /// Copies of one path allowed per frame; with 5, the sixth request for the same path within a
    /// frame is dropped.
    /// </summary>
    [Label("同じSEを1Frame内で鳴らせる最大数")]
    [SerializeField]
    private int playingSameSENum = 5;


    /// <summary>
    /// While a flag is off, clips still load and play calls start the source and then stop it at
    /// once.
    /// </summary>
    private bool BGMOn = true;
    private bool SEOn = true;

    private AudioTag audioTag;

   
    /// <summary>
    /// Counts plays of each SE path in the current frame; cleared in LateUpdate.
    /// </summary>
    private Dictionary<string, int> oneFrameSE = new Dictionary<string, int>();


    void Awake()
    {

    }

    void Start()
    {
        DontDestroyOnLoad(gameObject);

        BGMSource = gameObject.AddComponent<MyAudioSource>();
        BGMSource.setLoop(true);

        // With a zero or negative limit no pool is created.
        if (maxPlayingSENum > 0)
        {
            SESources = new MyAudioSource[maxPlayingSENum];
            for(int i=0;i<maxPlayingSENum;i++)
            {
                SESources[i] = gameObject.AddComponent<MyAudioSource>();
            }
        }

        audioTag = GetComponent<AudioTag>();


        // Runs after the sources exist because turning BGM on replays and turning SE off stops
        // them; both flags start true, so only a saved false changes anything here.
        setBGMOnOff(Singleton<SaveManager>.Instance.loadBGM());
        setSEOnOff(Singleton<SaveManager>.Instance.loadSE());
    }

    void LateUpdate()
    {
        // Clearing after all Update calls makes each frame's plays counted from zero.
        oneFrameSE.Clear();
    }

    private AudioClip getBGMClip(string bgmName)
    {
        if (!BGMCasheDic.ContainsKey(bgmName))
        {
            Debug.LogError("getBGMClip : not find BGMName [ " + bgmName + " ]");
            return null;
        }
        return BGMCasheDic[bgmName];
    }

    private AudioClip getSEClip(string seName)
    {
        if (!SECasheDic.ContainsKey(seName))
        {
            Debug.LogError("getSEClip : not find SEName [ " + seName + " ]");
            return null;
        }
        return SECasheDic[seName];
    }



    public bool isBGMOn()
    {
        return BGMOn;
    }

    public bool isSEOn()
    {
        return SEOn;
    }

    public void setBGMOnOff(bool on)
    {
        // Ignoring an unchanged value keeps a repeated on call from replaying the track.
        if (BGMOn == on)
            return;

        BGMOn = on;

        if (BGMOn)
        {
            replayBGM();
        }
        else
        {
            stopBGM();
        }
    }

    public void setSEOnOff(bool on)
    {
        if (SEOn == on)
            return;

        SEOn = on;

        // Turning effects back on restarts nothing; only later playSE calls are heard.
        if (!SEOn)
        {
            stopAllSE();
        }
    }


    /// <summary>
    /// Returns the cached clip when present; a failed load is not cached, so each later call
    /// retries and logs again. Paths carry no file extension.
    /// </summary>
    public AudioClip preLoadBGMFile(string filePath)
    {
        if (BGMCasheDic.ContainsKey(filePath))
        {
            return BGMCasheDic[filePath];
        }

        AudioClip res = Resources.Load<AudioClip>(filePath);
        if (res != null)
        {
            BGMCasheDic[filePath] = res;
            return res;
        }

        Debug.LogError("AudioManager preLoadBGM Error : audio file not exist [" + filePath + "]  ( resource load is no attach 'extension' .wav .png etc..)");

        return null;
    }

    public AudioClip preLoadBGM(BGM_TAG bgmTag)
    {
        string path = audioTag.getBGMFilePath(bgmTag);
        // "None" is what AudioTag returns for the NONE tag, so no load is attempted.
        if (path == "None")
            return null;

        return preLoadBGMFile(path);
    }

    public void unloadBGM(BGM_TAG bgmTag)
    {
        string path = audioTag.getBGMFilePath(bgmTag);
        if (path =="None")
            return;

        unloadBGMFile(path);
    }

    private void unloadBGMFile(string filePath)
    {
        if (!BGMCasheDic.ContainsKey(filePath))
        {
            return;
        }

        AudioClip clip = BGMCasheDic[filePath];
        BGMCasheDic.Remove(filePath);
        // Removing the entry first means a later preload loads the asset from Resources again.
        Resources.UnloadAsset(clip);

        Debug.Log("Unload " + filePath);
    }

    public void playBGM(BGM_TAG bgmTag)
    {
        float vol = audioTag.getBGMVolume(bgmTag);
        // A negative per-tag volume makes the call do nothing.
        if (vol < 0)
        {
            return;
        }

        AudioClip clip = preLoadBGM(bgmTag);
        if (clip == null)
        {
            return;
        }

        // Effective volume is master times per-tag, e.g. 0.8 × 0.5 = 0.4. While muted the clip is
        // still set on the source and then stopped, so it holds the new clip when BGM is turned
        // back on and replayBGM runs.
        BGMSource.play(clip, MasterBGMVolume * vol);
        if (!BGMOn)
        {
            BGMSource.stop();
        }

        bgmVolume = vol;
    }

    public void replayBGM()
    {
        if (!BGMOn) 
            return;

        BGMSource.replay();
    }


    public void stopBGM()
    {
        BGMSource.stop();
    }

    public void pauseBGM()
    {
        if (!BGMOn) 
            return;

        BGMSource.pause();
    }

    public void resumeBGM()
    {
        if (!BGMOn) 
            return;

        BGMSource.resume();
    }

    public void fadeInBGM(BGM_TAG bgmTag, float fadeTime)
    {
        AudioClip clip = preLoadBGM(bgmTag);
        if (clip == null)
        {
            return;
        }

        float vol = audioTag.getBGMVolume(bgmTag);
        if (vol < 0)
        {
            return;
        }

        BGMSource.fadeIn(clip, fadeTime, MasterBGMVolume * vol);
        if (!BGMOn)
        {
            BGMSource.stop();
        }
        bgmVolume = vol;
    }

    public void fadeOutBGM(float fadeTime)
    {
        BGMSource.fadeOut(fadeTime);
    }

    public void fadeSwitchBGM(BGM_TAG bgmTag, float fadeTime)
    {
        AudioClip clip = preLoadBGM(bgmTag);
        if (clip == null)
        {
            return;
        }

        float vol = audioTag.getBGMVolume(bgmTag);
        if (vol < 0)
        {
            return;
        }
        //曲が同じだったら
        if (BGMSource.isPlaying&&BGMSource.clip==clip)
        {
            return;
        }
        // The fade runs in a coroutine, so bgmVolume is updated now, before the new track has
        // faded in.
        StartCoroutine(fadeSwitch(clip, fadeTime, vol));

        bgmVolume = vol;
    }


    private IEnumerator fadeSwitch(AudioClip clip, float fadeTime, float volume)
    {
        // A zero-volume track is not switched to, and the current track keeps playing.
        if (volume <= 0)
            yield break;

        BGMSource.fadeOut(fadeTime);
        // Polls once per frame until the source reports its fade-out is done, so the new clip only
        // starts after the old one has faded.
        while (BGMSource.isFadingOut)
        {
            yield return 0;
        }
        BGMSource.fadeIn(clip, fadeTime, MasterBGMVolume * volume);
        if (!BGMOn)
        {
            BGMSource.stop();
        }
    }

    /// <summary>
    /// vol is a temporary multiplier over master and per-tag volume, e.g. 1.0 × 0.5 × 0.5 = 0.25;
    /// resetBGMVolume drops it. Both write the source volume directly, without checking BGMOn.
    /// </summary>
    public void setBGMVolume(float vol)
    {
        BGMSource.source.volume = MasterBGMVolume * bgmVolume * vol;
    }

    public void resetBGMVolume()
    {
        BGMSource.source.volume = MasterBGMVolume * bgmVolume;
    }

    private AudioClip preLoadSEFile(string filePath)
    {
        if (SECasheDic.ContainsKey(filePath))
        {
            return SECasheDic[filePath];
        }

        AudioClip res = Resources.Load<AudioClip>(filePath);
        if (res != null)
        {
            SECasheDic[filePath] = res;
            return res;
        }

        Debug.LogError("AudioManager preLoadSE Error : audio file not exist [" + filePath + "]  ( resource load is no attach 'extension' .wav .png etc..)");

        return null;
    }

    public AudioClip preLoadSE(SE_TAG seTag)
    {
        string path = audioTag.getSEFilePath(seTag);
        if (path == "None")
            return null;

        return preLoadSEFile(path);
    }

    private void playOneSE(int seNum,string seName, float volume)
    {
        if (volume < 0)
        {
            return;
        }

        AudioClip clip = preLoadSEFile(seName);
        if (clip == null)
        {
            return;
        }
        // seNum is an index into the pool that playSEFile has found idle.
        SESources[seNum].play(clip, MasterSEVolume * volume);
        if (!SEOn)
        {
            SESources[seNum].stop();
        }
    }

    private void stopSE(int seNum)
    {
        SESources[seNum].stop();
    }

    private void replaySE(int seNum)
    {
        if (!SEOn) 
            return;

        SESources[seNum].replay();
    }

    private void pauseSE(int seNum)
    {
        if (!SEOn) 
            return;

        SESources[seNum].pause();
    }

    private void resumeSE(int seNum)
    {
        if (!SEOn) 
            return;

        SESources[seNum].resume();
    }

    private void fadeOutSE(int seNum, float time)
    {
        // Unlike stopSE, this does nothing while SE is off.
        if (!SEOn) 
            return;

        SESources[seNum].fadeOut(time);
    }


    public void playSE(SE_TAG seTag)
    {
        string path = audioTag.getSEFilePath(seTag);
        if (path == "None")
            return;

        float vol = audioTag.getSEVolume(seTag);

        playSEFile(path, vol);
    }

    private void playSEFile(string seName, float volume)
    {
        //同じようなSEが同じタイミングで複数鳴らないようにするために
        if (oneFrameSE.ContainsKey(seName))
        {
            int soundNum = oneFrameSE[seName];
            if (soundNum < playingSameSENum)
            {
                // volume × volume^soundNum equals volume^(soundNum+1), so repeats in one frame get
                // quieter: with 0.5 the first three copies play at 0.5, 0.25 and 0.125, while 1.0
                // stays 1.0.
                volume = volume * Mathf.Pow(volume,soundNum);
                oneFrameSE[seName]=++soundNum;
            }
            else
            {
                return;
            }

        }
        else
        {
            oneFrameSE[seName] = 1;
        }

        // Takes the first source that is not playing, paused or fading; if none is free the effect
        // is dropped, though it still counted toward the per-frame limit.
        for (int i = 0; i < SESources.Length; i++)
        {
            if (SESources[i].isPlaying || SESources[i].isPausing || SESources[i].isFadingIn || SESources[i].isFadingOut)
            {
                continue;
            }
            else
            {
                playOneSE(i, seName, volume);
                break;
            }
        }

        // Paused sources count as busy above; after each request every paused one is resumed,
        // which does nothing while SE is off.
        for (int i = 0; i < SESources.Length; i++)
        {
            if (SESources[i].isPausing)
            {
                resumeSE(i);
            }
        }
    }

    public void stopAllSE()
    {
        // Called when SE is switched off; stops every pool source whatever its state.
        for (int i = 0; i < SESources.Length; i++)
        {
            stopSE(i);
        }
    }

    public void fadeOutAllSE(float fadeTime)
    {
        for (int i = 0; i < SESources.Length; i++)
        {
            fadeOutSE(i, fadeTime);
        }
    }

    public void pauseAllSE()
    {
        for (int i = 0; i < SESources.Length; i++)
        {
            pauseSE(i);
        }
    }

    public void resumeAllSE()
    {
        for (int i = 0; i < SESources.Length; i++)
        {
            resumeSE(i);
        }
    }


}
