/*
 * Defines the armor item type and the catalogue that holds one instance of each armor. ArmorData
 * first runs ItemBase's stat check and coin handling, then records the result in the player's
 * inventory and in the global armor selection. Fur is special-cased: it is worn alongside other
 * armor as a toggle instead of replacing it.
 */
using System;

public class ArmorData : ItemBase
{
    public float m_ArmorValue;
    public GlobalVariables.ArmorTypes m_ArmorType;

    public ArmorData() { }

    public override bool Use()
    {
        if (!base.Use())
        {            
            return false;
        }

        // Fur does not replace the current armor. Using it flips m_IsFurUsing, so a second use
        // takes it off again.
        if (m_ArmorType == GlobalVariables.ArmorTypes.Fur)
        {
            GlobalVariables.m_AllData.m_PlayerData.m_IsFurUsing = !GlobalVariables.m_AllData.m_PlayerData.m_IsFurUsing;
            return true;
        }

        GlobalVariables.m_AllData.m_PlayerData.m_CurrentArmor = m_ArmorType;
        GlobalVariables.m_SelectedArmorData = this;
        GlobalVariables.m_SelectedArmor = GlobalVariables.m_ItemSelection.m_Armors[(byte)m_ArmorType];
        return true;
    }

    public override void Buy(int amount)
    {
        for (int a = 0; a < amount; a++)
        {
            // Stops at the first purchase the coins cannot cover, so asking for 3 with money for 2
            // buys 2.
            if (!Buy())
                break;
        }
    }

    public override bool Buy()
    {
        if (base.Buy())
        {
            
            // m_MaxArmorIndex only ever grows and tracks the highest armor type bought.
            if (GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxArmorIndex < (byte)m_ArmorType)
                GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_MaxArmorIndex = (byte)m_ArmorType;

            GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedArmors[(byte)m_ArmorType]++;

            if (m_ArmorType == GlobalVariables.ArmorTypes.Fur)
                GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_WasFurBought = true;

            return true;
        }
        else
            return false;
    }

    public override void Sell(int amount)
    {
        for (int a = 0; a < amount; a++)
        {
            // Iterations past the owned count do nothing, because Sell refunds nothing once the
            // count is 0.
            Sell();
        }
    }

    public override void Sell()
    {
        // Refuses to sell the last copy of the armor currently worn.
        if (GlobalVariables.m_AllData.m_PlayerData.m_CurrentArmor == m_ArmorType && GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedArmors[(byte)m_ArmorType] == 1)
            return;

        if (GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedArmors[(byte)m_ArmorType] > 0)
        {
            GlobalVariables.m_AllData.m_PlayerData.m_Inventory.m_PurchasedArmors[(byte)m_ArmorType]--;
            base.Sell();
        }
    }


}

public class Armors
{
    public ArmorData[] m_Armors;

    public Armors()
    {

        // The array has one slot fewer than ArmorTypes has names. Slots are filled in enum order
        // because lookups index them by (byte)ArmorType.
        m_Armors = new ArmorData[Enum.GetNames(typeof(GlobalVariables.ArmorTypes)).Length-1];
        m_Armors[0] = new FurData();
        m_Armors[1] = new ClothesData();
        m_Armors[2] = new LeatherArmorData();
        m_Armors[3] = new PaddedArmorData();
        m_Armors[4] = new ChainArmorData();
        m_Armors[5] = new PlateArmorData();
        m_Armors[6] = new FullPlateArmorData();
    }
}
