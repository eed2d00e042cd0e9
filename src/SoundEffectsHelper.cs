/*
 * Plays the game's sound effects through one shared instance. Awake publishes the component as
 * Instance, and every public Make method hands one clip to MakeSound, which plays it once with
 * AudioSource.PlayClipAtPoint at the helper's position. MakeSonHomme and MakeSonFemme each pick
 * one of nine voice clips at random. The clips are public fields that Unity serializes, so they
 * are assigned on the component in the Inspector.
 */
using UnityEngine;

public class SoundEffectsHelper : MonoBehaviour
{
    /// <summary>
    /// Singleton
    /// </summary>
    public static SoundEffectsHelper Instance;

    //JE DEFINIS MON TABLEAU SON
    public AudioClip explosionSound;
    /// <summary>
    /// Each clip is played by the Make method named after it; for example buysound is played by
    /// MakebuySound and WarningInfoSound by MakeWarningInfo.
    /// </summary>
    public AudioClip clicZoneSound;
    public AudioClip BuildingSound;
    public AudioClip BuildingSoundMarteau;
    public AudioClip BuildingSoundFini;
    public AudioClip playerShotSound;
    public AudioClip enemyShotSound;
    public AudioClip JumpSound;
    public AudioClip clic;
    public AudioClip fishSound;
    public AudioClip boisSound;
    public AudioClip ArbreDownSound;
    public AudioClip PierreSound;
    public AudioClip RockDownSound;
    public AudioClip poissonDownSound;
    public AudioClip WarningInfoSound;
    public AudioClip boostSound;
    public AudioClip newHommeSound;
    public AudioClip NewGirlSound;
    public AudioClip RezRessSound;
    public AudioClip QuestOKSound;
    public AudioClip PluieSound;
    public AudioClip fireSound;
    public AudioClip windSound;
    public AudioClip buysound;

    /// <summary>
    /// FSONS1 to FSONS9 form the pool for MakeSonFemme, and MSONS1 to MSONS9 form the pool for
    /// MakeSonHomme.
    /// </summary>
    public AudioClip FSONS1;

    public AudioClip FSONS2;

    public AudioClip FSONS3;

    public AudioClip FSONS4;

    public AudioClip FSONS5;

    public AudioClip FSONS6;

    public AudioClip FSONS7;

    public AudioClip FSONS8;

    public AudioClip FSONS9;

    public AudioClip MSONS1;

    public AudioClip MSONS2;

    public AudioClip MSONS3;

    public AudioClip MSONS4;

    public AudioClip MSONS5;

    public AudioClip MSONS6;

    public AudioClip MSONS7;

    public AudioClip MSONS8;

    public AudioClip MSONS9;

    public AudioClip CLIC_ONLINE;

    /// <summary>
    /// A second instance logs an error but still takes over Instance, so the last one awakened is
    /// the one other scripts reach.
    /// </summary>
    void Awake()
    {
        // Register the singleton
        if (Instance != null)
        {
            Debug.LogError("Multiple instances of SoundEffectsHelper!");
        }

        Instance = this;
    }

    /// <summary>
    /// These wrappers let other scripts play a clip by calling a method on Instance without holding
    /// the clip themselves.
    /// </summary>
    public void MakebuySound(){
        MakeSound(buysound);

    }
    public void MakeCLIC_ONLINE()
    {
        MakeSound(CLIC_ONLINE);

    }
    public void MakewindSound()
    {
        MakeSound(windSound);

    }

    public void MakefireSound()
    {
        MakeSound(fireSound);

    }
    public void MakePluieSound()
    {
        MakeSound(PluieSound);

    }
    public void MakeSonHomme()
    {

        // Random.Range with int bounds excludes the upper one, so idrandom is 1 to 9 and exactly
        // one of the nine checks below matches.
        int idrandom = Random.Range(1,10);

        if (idrandom ==1){
            MakeSound(MSONS1);
        }
        if (idrandom ==2){
            MakeSound(MSONS2);
        }
        if (idrandom ==3){
            MakeSound(MSONS3);
        }
        if (idrandom ==4){
            MakeSound(MSONS4);
        }
        if (idrandom ==5){
            MakeSound(MSONS5);
        }
        if (idrandom ==6){
            MakeSound(MSONS6);
        }
        if (idrandom ==7){
            MakeSound(MSONS7);
        }
        if (idrandom ==8){
            MakeSound(MSONS8);
        }
        if (idrandom ==9){
            MakeSound(MSONS9);
        }

    }
    public void MakeSonFemme()
    {
        // Same draw as MakeSonHomme, over the female clips; the drawn value is logged before
        // playing.
        int idrandom = Random.Range(1,10);
        Debug.Log("SONS IDRANDOM"+idrandom);
        if (idrandom ==1){
            MakeSound(FSONS1);
        }
        if (idrandom ==2){
            MakeSound(FSONS2);
        }
        if (idrandom ==3){
            MakeSound(FSONS3);
        }
        if (idrandom ==4){
            MakeSound(FSONS4);
        }
        if (idrandom ==5){
            MakeSound(FSONS5);
        }
        if (idrandom ==6){
            MakeSound(FSONS6);
        }
        if (idrandom ==7){
            MakeSound(FSONS7);
        }
        if (idrandom ==8){
            MakeSound(FSONS8);
        }
        if (idrandom ==9){
            MakeSound(FSONS9);
        }
    }

    public void MakefishSound()
    {
        MakeSound(fishSound);

    }
    public void MakeQuestOKSound()
    {
        MakeSound(QuestOKSound);

    }
    public void MakeRezRessSound()
    {
        MakeSound(RezRessSound);

    }
    public void MakeBoostSound()
    {
        MakeSound(boostSound);

    }
    public void MakenewHommeSound()
    {
        MakeSound(newHommeSound);

    }
    public void MakeNewGirlSound()
    {
        MakeSound(NewGirlSound);
  
    }
    public void MakeclicZoneSound()
    {
        MakeSound(clicZoneSound);

    }


    public void MakeBuildingSoundfini()
    {
        MakeSound(BuildingSoundFini);

    }

    public void MakeBuildingSoundMarteau()
    {
        MakeSound(BuildingSoundMarteau);

    }
    /// <summary>
    /// Called by WarningBulle.actualisation_info on every message posted, so each banner update
    /// plays this clip.
    /// </summary>
    public void MakeWarningInfo()
    {
        MakeSound(WarningInfoSound);

    }
    public void MakepoissonDownSound()
    {
        MakeSound(poissonDownSound);
    }
    public void MakeboisSound()
    {
        MakeSound(boisSound);
    }

    public void MakePierreSound()
    {
        MakeSound(PierreSound);
    }
    public void MakeArbreDownSound()
    {
        MakeSound(ArbreDownSound);
    }
    public void MakeRockDownSound()
    {
        MakeSound(RockDownSound);
    }
    public void MakeClicSound()
    {
        MakeSound(clic);
    }


    public void MakeBuildingSound()
    {
        MakeSound(BuildingSound);
    }

    public void MakeExplosionSound()
    {
        MakeSound(explosionSound);
    }

    public void MakeJumpSound()
    {
        MakeSound(JumpSound);
    }
    public void MakePlayerShotSound()
    {
        MakeSound(playerShotSound);
    }

    public void MakeEnemyShotSound()
    {
        MakeSound(enemyShotSound);
    }

    /// <summary>
    /// Play a given sound
    /// </summary>
    /// <param name="originalClip"></param>
    private void MakeSound(AudioClip originalClip)
    {
        // As it is not 3D audio clip, position doesn't matter.
        AudioSource.PlayClipAtPoint(originalClip, transform.position);

    }

}
