/// <summary>
/// Groups the item catalogues (spells, weapons, horses, horse armors, armors, potions and misc
/// items) and creates each one on construction, so none starts null.
/// </summary>
public class EquipmentData
{
    public Spells m_Spells;

    public Weapons m_Weapons;

    public Horses m_Horses;
    public HorseArmors m_HorseArmors;
    public Armors m_Armors;

    public Potions m_Potions;
    public MiscItems m_MiscItems;

    public EquipmentData()
    {
        m_Spells = new Spells();
        m_Weapons = new Weapons();
        m_Horses = new Horses();
        m_HorseArmors = new HorseArmors();
        m_Armors = new Armors();
        m_Potions = new Potions();
        m_MiscItems = new MiscItems();
    }
}
