/*
 * Plays clips loaded from "Sounds/" through AudioSources that all sit on one "Audio" GameObject.
 * There is one source per clip name, created on the first request and reused after that. Sources
 * first requested as music are also kept in a separate list, so the mute methods can treat music
 * and sounds apart. At play time a source's mute comes from Settings.music or Settings.sounds.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Звуки и музыка из Resources/Sounds; следуют Settings.music и Settings.sounds.
/// </summary>
public class AudioController {
    public static AudioController instance;
    GameObject audioObject;
    Dictionary<string, AudioSource> sources = new Dictionary<string, AudioSource>();
    List<AudioSource> music = new List<AudioSource>();

    public AudioController() {
        instance = this;
        audioObject = new GameObject("Audio");
    }

    /// <param name="_isMusic">Музыка, иначе звук</param>
    /// <param name="_isLoop">Играть по кругу</param>
    /// <returns>Источник, который принимает UnPauseAudio</returns>
    public AudioSource CreateAudio(string _name, bool _isMusic = false, bool _isLoop = false) {
        AudioSource source;
        // For a repeated name, music returns the existing source untouched so it keeps playing,
        // while a sound is restarted from the beginning with the new loop flag.
        if (sources.TryGetValue(_name, out source)) {
            // Music that has started plays on; a sound starts again.
            if (_isMusic)
                return source;
        } else {
            source = audioObject.AddComponent<AudioSource>();
            source.clip = ResourcesController.Load("Sounds/" + _name) as AudioClip;
            sources[_name] = source;
            // The music flag only counts when the source is created, so a name first used as a
            // sound stays in the sounds group.
            if (_isMusic)
                music.Add(source);
        }
        source.loop = _isLoop;
        source.mute = _isMusic ? !Settings.music : !Settings.sounds;
        source.Play();
        return source;
    }

    public void PauseAudio(AudioSource _source) {
        _source.Pause();
    }

    public void UnPauseAudio(AudioSource _source) {
        _source.UnPause();
    }

    public void MuteMusic() { Mute(true, true); }
    public void UnMuteMusic() { Mute(true, false); }
    public void MuteSounds() { Mute(false, true); }
    public void UnMuteSounds() { Mute(false, false); }

    void Mute(bool _isMusic, bool _mute) {
        // Membership in the music list decides the group, so MuteMusic changes only sources that
        // were first created as music.
        foreach (AudioSource source in sources.Values)
            if (music.Contains(source) == _isMusic)
                source.mute = _mute;
    }
}
