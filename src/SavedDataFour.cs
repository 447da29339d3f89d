/*
 * Holds one record of public floats, bools, ints, int arrays, a float array, two DateTime values
 * and a string, and moves it through .NET's ISerializable protocol. GetObjectData writes each
 * field under a string key, and the two-argument constructor reads the same keys back, so the two
 * methods form one name-based contract and must change together. The parameterless constructor is
 * for new records: it sizes four arrays and leaves the rest at their initializers. Loaded records
 * never pass through it, so their array lengths come only from the stored data.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

/// <summary>
/// Formatters such as BinaryFormatter require this attribute; because the class also implements
/// ISerializable, they call GetObjectData and the two-argument constructor instead of copying
/// fields by reflection.
/// </summary>
[SerializableAttribute()]
public class SavedDataFour : ISerializable
{
	/// <summary>
	/// Each field is saved under a key equal to its name with the first letter capitalized, e.g.
	/// sensitivity as "Sensitivity" and kkurk as "Kkurk". A field can be renamed freely, but its
	/// key cannot, because stored data keeps the old key and GetValue throws on a missing one.
	/// </summary>
	public float sensitivity; //eski
	public float music; //eski	
	public float sound; //eski
	public bool tutorial; //eski
	/// <summary>
	/// Initializers like this run before either constructor body, but the deserialization
	/// constructor then overwrites every field from the stored values. They therefore only shape
	/// records built with the parameterless constructor.
	/// </summary>
	public bool reverseaxis = false; //eski
	public bool roadassist = false; //eski
	/// <summary>
	/// Only efsunlubebe, hedef, guncelhedef and guncelhedefbaslangic get arrays in a new record.
	/// This one and the other array fields stay null until assigned; a null array is written as
	/// null and read back as null.
	/// </summary>
	public int[] efsunlubebe; //eski
	public int[] cizerimbak; //eski
	public int cizerimbaki = 0; //eski
	public int[] bizgiderizormana; //eski
	public int bizgiderizormanai = 0; //eski
	public int[] kafaniyararim; //eski
	public int kafaniyararimi = 0; //eski
	public int[] gocuk; //eski
	public int gocuki = 0; //eski
	public bool kurkaldim = false; //eski
	public int[] goturgec; //eski
	public int goturgeci = 0; //eski
	public int[] goturgecgocuk; //eski
	public int goturgecgocuki = 0; //eski
	public int[] sarapci; //eski
	public int[] muhtelif; //eski
    public int kackuruslukadamsin = 0; //eski
	public int endegerlitas = 0; //eski
	public int kelimdenevar = 0; //eski
	public int kefsunlubebe = 0; //eski
	public int kmakine = 0; //eski
	public int kcizerimbak = 0; //eski
	public int kbizgiderizormana = 0; //eski
	public int kkafaniyararim = 0; //eski
	public int ktas = 0; //eski
	public int kgocuk = 0; //eski
	public bool kkurk = false; //eski
	public int kgoturgec = 0; //eski
	public int kgoturgecgocuk = 0; //eski
	
	public int neyaptinbakalim = 0; //eski
	public int kacbasamak = 0; //eski
		
	public int guclu = 0; //eski
	public int saglikli = 0; //eski
	public int efsunlu = 0; //eski
	
	public int[] les; //eski
	public int yaktim = 0; //eski
	public int tuzakladim = 0; //eski
	public int kestim = 0; //eski
	public int baltaladim = 0; //eski
	public int kafasiniyardim = 0; //eski
	public int buyuluyaktim = 0; //eski
	public int simsekledim = 0; //eski
	public int dondurdum = 0; //eski
	
	public int kelle = 0; //eski
	public int encokkelle = 0; //eski
	public int encokbukadaroldurdum = 0; //eski
	public int encokarkaarkayaoldurdum = 0; //eski
	public int kacirdim = 0; //eski
	public float ortalamaoran = 0; //eski
	public int enfazlaoran = 0; //eski
	public int nekadaroynadim = 0; //eski
	public float kostum = 0; //eski
	public float encokbukadarkostum = 0; //eski
	public int tuzagadustum = 0; //eski
	public int yandim = 0; //eski
	public int[] buyuattim; //eski
	public int toplampuan = 0; //eski
	public int encokpuan = 0; //eski
	public int[] hedef; //eski
	public int[] guncelhedef; //eski
	public float[] guncelhedefbaslangic; //eski
	
	public bool makinedandikmi = false; //eski
	public bool makinedandik = false; //eski
	public bool makinenormal = false; //eski
	public bool yetersiz = false; //eski
	/// <summary>
	/// new DateTime() is the zero-tick default value, so a new record holds it until assigned; both
	/// fields are stored and reloaded as DateTime.
	/// </summary>
	public DateTime fbileti = new DateTime(); //eski
	public DateTime twileti = new DateTime(); //eski
	
	/// <summary>
	/// A null string is written as null and comes back as null through the string cast.
	/// </summary>
	public string banaayakyapma; //eski

    /// <summary>
    /// Builds a fresh record. Enum.GetNames returns one entry per enum name, so efsunlubebe gets
    /// one slot per SpellTypes name. The deserialization constructor does not call this one.
    /// </summary>
    public SavedDataFour()
    {
		//efsunlubebe
		this.efsunlubebe = new int[Enum.GetNames(typeof(GlobalVariables.SpellTypes)).Length];
		// hedef is one slot shorter than the AchievementTypes name list. For example, 8 names give
		// 8 - 1 = 7 slots, indices 0 to 6. An enum with no names would ask for length -1, and new
		// int[-1] throws OverflowException.
		this.hedef = new int[Enum.GetNames(typeof(GlobalVariables.AchievementTypes)).Length-1];
		// Both arrays have the fixed length 3, independent of any enum, so valid indices in a new
		// record are 0 to 2 for each.
		this.guncelhedef = new int[3];
		this.guncelhedefbaslangic = new float[3];
    }
	
    /// <summary>
    /// The formatter calls this instead of the parameterless constructor. Each GetValue finds its
    /// key by name, converts the stored value to the requested type and returns it as object, so
    /// each cast unboxes or downcasts it. If a key is absent from the stored data, GetValue throws
    /// SerializationException and the whole load fails, so every key read here must have been
    /// written when the data was saved.
    /// </summary>
    public SavedDataFour (SerializationInfo info, StreamingContext context)
    {
		this.sensitivity = (float) info.GetValue("Sensitivity", typeof(float)); //eski
		this.music = (float) info.GetValue("Music", typeof(float)); //eski		
		this.sound = (float) info.GetValue("Sound", typeof(float)); //eski
		this.tutorial = (bool) info.GetValue("Tutorial", typeof(bool)); //eski
		this.reverseaxis = (bool) info.GetValue("Reverseaxis", typeof(bool)); //eski
		this.roadassist = (bool) info.GetValue("Roadassist", typeof(bool)); //eski
		// Array lengths come from the saved data, not from the current enums. If SpellTypes gains
		// names after a save, the loaded efsunlubebe is shorter than a new record's array, and
		// indexing it by the new names can go out of range.
		this.efsunlubebe = (int[]) info.GetValue("Efsunlubebe", typeof(int[])); //eski
		this.cizerimbak = (int[])info.GetValue("Cizerimbak", typeof(int[])); //eski
		this.cizerimbaki = (int)info.GetValue("Cizerimbaki", typeof(int)); //eski
		this.bizgiderizormana = (int[])info.GetValue("Bizgiderizormana", typeof(int[])); //eski
		this.bizgiderizormanai = (int)info.GetValue("Bizgiderizormanai", typeof(int)); //eski
		this.kafaniyararim = (int[])info.GetValue("Kafaniyararim", typeof(int[])); //eski
		this.kafaniyararimi = (int)info.GetValue("Kafaniyararimi", typeof(int)); //eski
		this.gocuk = (int[])info.GetValue("Gocuk", typeof(int[])); //eski
		this.gocuki = (int)info.GetValue("Gocuki", typeof(int)); //eski
		this.kurkaldim = (bool)info.GetValue("Kurkaldim", typeof(bool)); //eski
		this.goturgec = (int[])info.GetValue("Goturgec", typeof(int[])); //eski
		this.goturgeci = (int)info.GetValue("Goturgeci", typeof(int)); //eski
		this.goturgecgocuk = (int[])info.GetValue("Goturgecgocuk", typeof(int[])); //eski
		this.goturgecgocuki = (int)info.GetValue("Goturgecgocuki", typeof(int)); //eski
		this.sarapci = (int[])info.GetValue("Sarapci", typeof(int[])); //eski
		this.muhtelif = (int[])info.GetValue("Muhtelif", typeof(int[])); //eski
		this.kackuruslukadamsin = (int)info.GetValue("Kackuruslukadamsin", typeof(int)); //eski
		this.endegerlitas = (int)info.GetValue("Endegerlitas", typeof(int)); //eski
		this.kelimdenevar = (int)info.GetValue("Kelimdenevar", typeof(int)); //eski
		this.kefsunlubebe = (int)info.GetValue("Kefsunlubebe", typeof(int)); //eski
		this.kmakine = (int)info.GetValue("Kmakine", typeof(int)); //eski
		this.kcizerimbak = (int)info.GetValue("Kcizerimbak", typeof(int)); //eski
		this.kbizgiderizormana = (int)info.GetValue("Kbizgiderizormana", typeof(int)); //eski
		this.kkafaniyararim = (int)info.GetValue("Kkafaniyararim", typeof(int)); //eski
		this.ktas = (int)info.GetValue("Ktas", typeof(int)); //eski
		this.kgocuk = (int)info.GetValue("Kgocuk", typeof(int)); //eski
		this.kkurk = (bool)info.GetValue("Kkurk", typeof(bool)); //eski
		this.kgoturgec = (int)info.GetValue("Kgoturgec", typeof(int)); //eski
		this.kgoturgecgocuk = (int)info.GetValue("Kgoturgecgocuk", typeof(int)); //eski
		this.neyaptinbakalim = (int)info.GetValue("Neyaptinbakalim", typeof(int)); //eski
		this.kacbasamak = (int)info.GetValue("Kacbasamak", typeof(int)); //eski
		this.guclu = (int)info.GetValue("Guclu", typeof(int)); //eski
		this.saglikli = (int)info.GetValue("Saglikli", typeof(int)); //eski
		this.efsunlu = (int)info.GetValue("Efsunlu", typeof(int)); //eski
		this.les = (int[])info.GetValue("Les", typeof(int[])); //eski
		this.yaktim = (int)info.GetValue("Yaktim", typeof(int)); //eski
		this.tuzakladim = (int)info.GetValue("Tuzakladim", typeof(int)); //eski
		this.kestim = (int)info.GetValue("Kestim", typeof(int)); //eski
		this.baltaladim = (int)info.GetValue("Baltaladim", typeof(int)); //eski
		this.kafasiniyardim = (int)info.GetValue("Kafasiniyardim", typeof(int)); //eski
		this.buyuluyaktim = (int)info.GetValue("Buyuluyaktim", typeof(int)); //eski
		this.simsekledim = (int)info.GetValue("Simsekledim", typeof(int)); //eski
		this.dondurdum = (int)info.GetValue("Dondurdum", typeof(int)); //eski
		this.kelle = (int)info.GetValue("Kelle", typeof(int)); //eski
		this.encokkelle = (int)info.GetValue("Encokkelle", typeof(int)); //eski
		this.encokbukadaroldurdum = (int)info.GetValue("Encokbukadaroldurdum", typeof(int)); //eski
		this.encokarkaarkayaoldurdum = (int)info.GetValue("Encokarkaarkayaoldurdum", typeof(int)); //eski
		this.kacirdim = (int)info.GetValue("Kacirdim", typeof(int)); //eski
		this.ortalamaoran = (float)info.GetValue("Ortalamaoran", typeof(float)); //eski
		this.enfazlaoran = (int)info.GetValue("Enfazlaoran", typeof(int)); //eski
		this.nekadaroynadim = (int)info.GetValue("Nekadaroynadim", typeof(int)); //eski
		this.kostum = (float)info.GetValue("Kostum", typeof(float)); //eski
		this.encokbukadarkostum = (float)info.GetValue("Encokbukadarkostum", typeof(float)); //eski
		this.tuzagadustum = (int)info.GetValue("Tuzagadustum", typeof(int)); //eski
		this.yandim = (int)info.GetValue("Yandim", typeof(int)); //eski
		this.buyuattim = (int[])info.GetValue("Buyuattim", typeof(int[])); //eski
		this.toplampuan = (int)info.GetValue("Toplampuan", typeof(int)); //eski
		this.encokpuan = (int)info.GetValue("Encokpuan", typeof(int)); //eski
		// These three also keep their saved lengths rather than the AchievementTypes-based length
		// and the 3 set in the parameterless constructor.
		this.hedef = (int[]) info.GetValue("Hedef", typeof(int[])); //eski
		this.guncelhedef = (int[]) info.GetValue("Guncelhedef", typeof(int[])); //eski
		this.guncelhedefbaslangic = (float[]) info.GetValue("Guncelhedefbaslangic", typeof(float[])); //eski
		
		this.makinedandikmi = (bool) info.GetValue("Makinedandikmi", typeof(bool)); //eski
		this.makinedandik = (bool) info.GetValue("Makinedandik", typeof(bool)); //eski
		this.makinenormal = (bool) info.GetValue("Makinenormal", typeof(bool)); //eski
		this.yetersiz = (bool) info.GetValue("Yetersiz", typeof(bool)); //eski
		this.fbileti = (DateTime) info.GetValue("Fbileti", typeof(DateTime)); //eski
		this.twileti = (DateTime) info.GetValue("Twileti", typeof(DateTime)); //eski
		
		// This key is read last here but written between Efsunlu and Les in GetObjectData. The
		// order difference is harmless because SerializationInfo finds values by name, not by
		// position.
		this.banaayakyapma = (string) info.GetValue("Banaayakyapma", typeof(string)); //eski
    }
	
    /// <summary>
    /// The formatter calls this when saving. Each AddValue records the field's value and type under
    /// its key. Adding the same key twice throws SerializationException, so each key appears once.
    /// The writes must cover every key the constructor above reads, or the next load of this data
    /// fails.
    /// </summary>
    public void GetObjectData (SerializationInfo info, StreamingContext context)
    {
		info.AddValue("Sensitivity", this.sensitivity); //eski
		info.AddValue("Music", this.music); //eski		
		info.AddValue("Sound", this.sound); //eski
		info.AddValue("Tutorial", this.tutorial); //eski
		info.AddValue("Reverseaxis", this.reverseaxis); //eski
		info.AddValue("Roadassist", this.roadassist); //eski
		info.AddValue("Efsunlubebe", this.efsunlubebe); //eski
		info.AddValue("Cizerimbak", this.cizerimbak); //eski
		info.AddValue("Cizerimbaki", this.cizerimbaki); //eski
		info.AddValue("Bizgiderizormana", this.bizgiderizormana); //eski
		info.AddValue("Bizgiderizormanai", this.bizgiderizormanai); //eski
		info.AddValue("Kafaniyararim", this.kafaniyararim); //eski
		info.AddValue("Kafaniyararimi", this.kafaniyararimi); //eski
		info.AddValue("Gocuk", this.gocuk); //eski
		info.AddValue("Gocuki", this.gocuki); //eski
		info.AddValue("Kurkaldim", this.kurkaldim); //eski
		info.AddValue("Goturgec", this.goturgec); //eski
		info.AddValue("Goturgeci", this.goturgeci); //eski
		info.AddValue("Goturgecgocuk", this.goturgecgocuk); //eski
		info.AddValue("Goturgecgocuki", this.goturgecgocuki); //eski
		info.AddValue("Sarapci", this.sarapci); //eski
		info.AddValue("Muhtelif", this.muhtelif); //eski
		info.AddValue("Kackuruslukadamsin", this.kackuruslukadamsin); //eski
		info.AddValue("Endegerlitas", this.endegerlitas); //eski
		info.AddValue("Kelimdenevar", this.kelimdenevar); //eski
		info.AddValue("Kefsunlubebe", this.kefsunlubebe); //eski
		info.AddValue("Kmakine", this.kmakine); //eski
		info.AddValue("Kcizerimbak", this.kcizerimbak); //eski
		info.AddValue("Kbizgiderizormana", this.kbizgiderizormana); //eski
		info.AddValue("Kkafaniyararim", this.kkafaniyararim); //eski
		info.AddValue("Ktas", this.ktas); //eski
		info.AddValue("Kgocuk", this.kgocuk); //eski
		info.AddValue("Kkurk", this.kkurk); //eski
		info.AddValue("Kgoturgec", this.kgoturgec); //eski
		info.AddValue("Kgoturgecgocuk", this.kgoturgecgocuk); //eski
		info.AddValue("Neyaptinbakalim", this.neyaptinbakalim); //eski
		info.AddValue("Kacbasamak", this.kacbasamak); //eski
		info.AddValue("Guclu", this.guclu); //eski
		info.AddValue("Saglikli", this.saglikli); //eski
		info.AddValue("Efsunlu", this.efsunlu); //eski
		info.AddValue("Banaayakyapma", this.banaayakyapma); //eski
		info.AddValue("Les", this.les); //eski
		info.AddValue("Yaktim", this.yaktim); //eski
		info.AddValue("Tuzakladim", this.tuzakladim); //eski
		info.AddValue("Kestim", this.kestim); //eski
		info.AddValue("Baltaladim", this.baltaladim); //eski
		info.AddValue("Kafasiniyardim", this.kafasiniyardim); //eski
		info.AddValue("Buyuluyaktim", this.buyuluyaktim); //eski
		info.AddValue("Simsekledim", this.simsekledim); //eski
		info.AddValue("Dondurdum", this.dondurdum); //eski
		info.AddValue("Kelle", this.kelle); //eski
		info.AddValue("Encokkelle", this.encokkelle); //eski
		info.AddValue("Encokbukadaroldurdum", this.encokbukadaroldurdum); //eski
		info.AddValue("Encokarkaarkayaoldurdum", this.encokarkaarkayaoldurdum); //eski
		info.AddValue("Kacirdim", this.kacirdim); //eski
		info.AddValue("Ortalamaoran", this.ortalamaoran); //eski
		info.AddValue("Enfazlaoran", this.enfazlaoran); //eski
		info.AddValue("Nekadaroynadim", this.nekadaroynadim); //eski
		info.AddValue("Kostum", this.kostum); //eski
		info.AddValue("Encokbukadarkostum", this.encokbukadarkostum); //eski
		info.AddValue("Tuzagadustum", this.tuzagadustum); //eski
		info.AddValue("Yandim", this.yandim); //eski
		info.AddValue("Buyuattim", this.buyuattim); //eski
		info.AddValue("Toplampuan", this.toplampuan); //eski
		info.AddValue("Encokpuan", this.encokpuan); //eski
		info.AddValue("Hedef", this.hedef); //eski
		info.AddValue("Guncelhedef", this.guncelhedef); //eski
		info.AddValue("Guncelhedefbaslangic", this.guncelhedefbaslangic); //eski
		
		info.AddValue("Makinedandikmi", this.makinedandikmi); //eski
		info.AddValue("Makinedandik", this.makinedandik); //eski
		info.AddValue("Makinenormal", this.makinenormal); //eski
		info.AddValue("Yetersiz", this.yetersiz); //eski
		info.AddValue("Fbileti", this.fbileti); //eski
		info.AddValue("Twileti", this.twileti); //eski
    }
}
