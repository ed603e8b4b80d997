/*
 * Start replaces Audio with the AudioSource on the same object and publishes this instance in the
 * static objDoubleChanceSound, so other scripts such as the bet buttons can play clips without
 * holding a reference. Each method plays its one clip once over that shared source, layered over
 * any clip already playing.
 */
using UnityEngine;

public class DoubleChanceSound : MonoBehaviour
{
    public AudioClip btnSound, WheelSound, BetSound, ChipdSound, TimerSound, NomorebetSound, wininng, YouWin, placeyoubetsound;
    public AudioSource Audio;
    public static DoubleChanceSound objDoubleChanceSound;
    // Start is called before the first frame update
    void Start()
    {
        Audio = GetComponent<AudioSource>();
        objDoubleChanceSound = this;
    }
    public void BtnClick()
    {
        Audio.PlayOneShot(btnSound);
    }
    public void BetClick()
    {
        Audio.PlayOneShot(BetSound);
    }
    public void Timer()
    {
        Audio.PlayOneShot(TimerSound);
    }
    public void NoMoreBetSound()
    {
        Audio.PlayOneShot(NomorebetSound);
    }
    public void wininngSound()
    {
        Audio.PlayOneShot(wininng);
    }
    public void YouWinSound()
    {
        Audio.PlayOneShot(YouWin);
    }
    public void Placeyourbet()
    {
        Audio.PlayOneShot(placeyoubetsound);
    }
    public void ChipSound()
    {
        Audio.PlayOneShot(ChipdSound);
    }
}
