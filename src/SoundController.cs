/*
 * Wires the settings panel. Start restores the background music's mute state and volume from
 * Globals. It hooks the volume slider and audio toggle so changes write back to Globals, and hooks
 * the settings toggle to animate the panel open or closed. Opening the panel also turns off the
 * chip-selection toggle, and both toggles stay locked while the animation runs. The static obj
 * field exposes the instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class SoundController : MonoBehaviour
{
    public AudioSource m_backgroundMusic;
    public Toggle m_audioToggle;
    public Toggle settings;
    public Slider audioSliderObject;
    public RectTransform settingsMask;
    public static SoundController obj;

    void Start()
    {
        try
        {
            obj = this;
            // Replaces the inspector value with the scene object named AudioToggle; if none exists
            // the call throws and control jumps to the catch, skipping the rest of this block.
            m_audioToggle = GameObject.Find("AudioToggle").GetComponent<Toggle>();
            m_backgroundMusic.mute = !Globals.m_backgroundMusicState;
            // The stored value goes to the global AudioListener volume and the slider, while later
            // slider moves change only the music source's volume.
            AudioListener.volume = audioSliderObject.value = Globals.m_bgMusicSliderValue;

            audioSliderObject.onValueChanged.AddListener(
                delegate
                {
                    AudioSliderValueChangeCheck();
                });

            m_audioToggle.onValueChanged.AddListener(
             delegate
             {
                 AudioToggleValueChanged(m_audioToggle);
             });

            // Setting isOn after the listener is attached fires AudioToggleValueChanged when the
            // value changes, which also syncs the slider's interactable state.
            m_audioToggle.isOn = Globals.m_backgroundMusicState;

            // A RectMask2D is preferred; when it is missing the call throws and the catch enables
            // a Mask instead.
            settingsMask.GetComponent<RectMask2D>().enabled = true;
        }
        catch (System.NullReferenceException)
        {
            settingsMask.GetComponent<Mask>().enabled = true;
        }
        finally
        {
            // Sitting in finally, the settings listener is hooked even when setup stopped partway
            // through.
            settings.onValueChanged.AddListener(
                 delegate
                 {
                     SettingsOnClickHandler(settings);
                 });
            // Runs after everything above, so the toggle always ends up matching the stored
            // music state.
            m_audioToggle.isOn = Globals.m_backgroundMusicState;
        }
    }

    public void AudioSliderValueChangeCheck()
    {
        AudioSlider(audioSliderObject.value);
        Globals.m_bgMusicSliderValue = audioSliderObject.value;
    }

    public void AudioSlider(float value)
    {
        m_backgroundMusic.volume = value;
    }

    public void AudioToggleValueChanged(Toggle soundtoggle)
    {
        try
        {
            // A missing slider is tolerated, and the finally still records the state and applies
            // the mute.
            audioSliderObject.interactable = soundtoggle.isOn;
        }
        catch (System.NullReferenceException)
        {
        }
        finally
        {
            Globals.m_backgroundMusicState = soundtoggle.isOn;
            m_backgroundMusic.mute = !soundtoggle.isOn;
        }
    }

    private void SettingsOnClickHandler(Toggle settings)
    {
        // lt_type bytes are decoded as ASCII. The click sound plays only on mobile, only when the
        // type's first character is 'R' and only while Globals.isAmericanRoullete is false.
        string gameType = Encoding.ASCII.GetString(Globals.GameList[Globals.CurrentGameNumber].lt_type);
        if (Globals.isMobile)
        {
            if (gameType[0] == 'R' && !Globals.isAmericanRoullete)
                ButtonsoundScript.objButtonsoundScript.OnclickBtnsound();
        }

        StartCoroutine(SettingsExpand(settings.isOn, settings));
    }

    IEnumerator SettingsExpand(bool flag, Toggle settings)
    {
        // Both toggles stay locked for the whole animation so that a second click cannot start an
        // overlapping coroutine; each branch unlocks them when it finishes.
        settings.interactable = false;
        if (chipsSelectScript.objChipsSelectScript != null)
            chipsSelectScript.objChipsSelectScript.selectChipToggle.interactable = false;

        if (flag)
        {
            settingsMask.gameObject.SetActive(true);

            if (chipsSelectScript.objChipsSelectScript != null)
                chipsSelectScript.objChipsSelectScript.selectChipToggle.isOn = false;

            // Adds 20 to sizeDelta.y each frame until the height reaches 300. When height tracks
            // sizeDelta.y, starting at 10 takes 15 frames and ends at 310.
            while (settingsMask.rect.height < 300)
            {
                settingsMask.sizeDelta = new Vector2(settingsMask.sizeDelta.x, settingsMask.sizeDelta.y + 20);
                yield return new WaitForEndOfFrame();
            }

            settings.interactable = true;

            if (chipsSelectScript.objChipsSelectScript != null)
                chipsSelectScript.objChipsSelectScript.selectChipToggle.interactable = true;
        }
        else
        {
            // Shrinks in the same 20-unit steps until the height is 10 or less, then hides the
            // panel.
            while (settingsMask.rect.height > 10)
            {
                settingsMask.sizeDelta = new Vector2(settingsMask.sizeDelta.x, settingsMask.sizeDelta.y - 20);
                yield return new WaitForEndOfFrame();
            }

            settings.interactable = true;

            if (chipsSelectScript.objChipsSelectScript != null)
                chipsSelectScript.objChipsSelectScript.selectChipToggle.interactable = true;

            settingsMask.gameObject.SetActive(false);
        }
    }
}
