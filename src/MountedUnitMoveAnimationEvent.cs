using UnityEngine;

/// <summary>
/// Adds hoof, snort and armour clink events to the shared Gallop clip and rolls a chance for each
/// optional sound when it fires.
/// </summary>
public class MountedUnitMoveAnimationEvent : MonoBehaviour {
    public Animation m_MountedUnitAnimationComponent;   //animation type
    public SoundFx m_HorseMoveSoundFx;                  //SoundFx type
    public SoundFx m_PlateMailSound;                    //SoundFx type
    public SoundFx m_ChainMailSound;                    //SoundFx type
    public SoundFx m_HorseSnortSound;                   //SoundFx type
    public SoundFx m_RiderChainMailSound;
    public SoundFx m_RiderPlateMailSound;
    private string _GallopAnimationName;                //string type
    private int _SnortChance;
    private int _MailClinkChance;
    /*FUNCTION----------------------------------------------------------------
	*	this function will set up the gallop events only once for all mounted units
	*------------------------------------------------------------------------*/
    private void Start() {
        // gets the sound fx component on the created armor from the item selection list
        m_RiderPlateMailSound = GlobalVariables.m_ItemSelection.m_CreatedArmor.GetComponent<RiderAnimationSetup>().m_RiderPlateArmorSound;
        // gets the sound fx component on the created armor from the item selection list
        m_RiderChainMailSound = GlobalVariables.m_ItemSelection.m_CreatedArmor.GetComponent<RiderAnimationSetup>().m_RiderChainArmorSound;

        // The event setup below reads the clip under this name, so it must be assigned before the
        // setup call.
        _GallopAnimationName = "Gallop";
        // 35% of snorting when galloping
        _SnortChance = 35;
        // 60% of mail sounts when galloping
        _MailClinkChance = 60;
        // Global flag: the events go on the shared clip once, and all later mounted units reuse
        // them.
        if(GlobalVariables.m_MountedUnitGallopAnimationSetupComplete == false) {
            GlobalVariables.m_MountedUnitGallopAnimationSetupComplete = true;
            MountedUnitMoveSetup();
        }
    }
    /*FUNCTION----------------------------------------------------------------
	*	this function will set up the sounds occuring during the gallop
	*------------------------------------------------------------------------*/
    private void MountedUnitMoveSetup() {

        #region Horse hoof and mail sound setup

        //create event objects to be triggered in each hoof contact event
        AnimationEvent _MidHoofEvent = new AnimationEvent();
        // Events sit at fractions of the clip length; for a 1 second gallop these are 0.25 snort,
        // 0.4 and 0.6 clinks, 0.5 hoof.
        _MidHoofEvent.time = m_MountedUnitAnimationComponent[_GallopAnimationName].length * 0.5f;                              //the time this event occurs
        _MidHoofEvent.functionName = "Grounded";
        //add the events to the gallop animation clip
        m_MountedUnitAnimationComponent[_GallopAnimationName].clip.AddEvent(_MidHoofEvent);
        //create event objects to be triggered in each hoof contact event
        AnimationEvent _LightSnortEvent = new AnimationEvent();
        _LightSnortEvent.time = m_MountedUnitAnimationComponent[_GallopAnimationName].length * 0.25f;                           //the time this event occurs
        _LightSnortEvent.functionName = "Snort";
        //add the events to the gallop animation clip
        m_MountedUnitAnimationComponent[_GallopAnimationName].clip.AddEvent(_LightSnortEvent);

        //create event objects to be triggered in each hoof contact event
        AnimationEvent _QuarterMailClinkEvent = new AnimationEvent();
        _QuarterMailClinkEvent.time = m_MountedUnitAnimationComponent[_GallopAnimationName].length * 0.4f;                       //the time this event occurs
        _QuarterMailClinkEvent.functionName = "ChainMailClink";
        //add the events to the gallop animation clip
        m_MountedUnitAnimationComponent[_GallopAnimationName].clip.AddEvent(_QuarterMailClinkEvent);

        AnimationEvent _ThreequarterMailClinkEvent = new AnimationEvent();
        _ThreequarterMailClinkEvent.time = m_MountedUnitAnimationComponent[_GallopAnimationName].length * 0.6f;                  //the time this event occurs
        _ThreequarterMailClinkEvent.functionName = "PlateMailClink";
        //add the events to the gallop animation clip
        m_MountedUnitAnimationComponent[_GallopAnimationName].clip.AddEvent(_ThreequarterMailClinkEvent);

        // Unlike the events above, these two rider events use fixed seconds and do not follow the
        // clip length.
        AnimationEvent _RiderHorseArmor = new AnimationEvent();
        _RiderHorseArmor.time = 0.1f;
        _RiderHorseArmor.functionName = "RiderChainArmorClink";
        m_MountedUnitAnimationComponent[_GallopAnimationName].clip.AddEvent(_RiderHorseArmor);

        AnimationEvent _RidHorseArmor = new AnimationEvent();
        _RidHorseArmor.time = 0.75f;
        _RidHorseArmor.functionName = "RiderPlateArmorClink";
        m_MountedUnitAnimationComponent[_GallopAnimationName].clip.AddEvent(_RidHorseArmor);
        #endregion
    }
    /*FUNCTION--------------------------------------------
	* This function will play steping sound
	*----------------------------------------------------*/
    private void Grounded() {
        if (m_HorseMoveSoundFx == null) {
            return;
        }
        m_HorseMoveSoundFx.PlayWithoutAnyRestriction();
    }
    private void Snort() {
        // Sound slots may be left empty, and each handler then does nothing instead of throwing.
        if (m_HorseSnortSound == null) {
            return;
        }
        // Random.Range with ints excludes 100, so values 0 to 99 give exactly a 35 in 100 chance.
        if (Random.Range(0, 100) < _SnortChance) {
            m_HorseSnortSound.PlayWithoutAnyRestriction();
        }
    }
    private void ChainMailClink() {
        if (m_ChainMailSound == null) {
            return;
        }
        // The same 60 in 100 chance is rolled on its own for each clink event, so one gallop cycle
        // can play several or none.
        if (Random.Range(0, 100) < _MailClinkChance) {
            m_ChainMailSound.PlayWithoutAnyRestriction();
        }
    }
    private void PlateMailClink() {
        if (m_PlateMailSound == null) {
            return;
        }
        if (Random.Range(0, 100) < _MailClinkChance) {
            m_PlateMailSound.PlayWithoutAnyRestriction();
        }
    }
    private void RiderChainArmorClink() {
        if(m_RiderChainMailSound == null) {
            return;
        }
        if(Random.Range(0, 100) < _MailClinkChance) {
            m_RiderChainMailSound.PlayWithoutAnyRestriction();
        }
    }
    private void RiderPlateArmorClink() {
        if(m_RiderPlateMailSound == null) {
            return;
        }
        if(Random.Range(0, 100) < _MailClinkChance) {
            m_RiderPlateMailSound.PlayWithoutAnyRestriction();
        }
    }
}
