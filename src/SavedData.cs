/*
 * Flat save record that .NET serialization formatters write and read through ISerializable.
 * GetObjectData stores each of the 74 fields under a key equal to its name with the first letter
 * capitalized. The streaming constructor reads the same keys back with casts, so the two lists
 * must stay in step. The parameterless constructor builds a fresh record and sizes four arrays,
 * leaving the rest null.
 */
using UnityEngine;
using System.Collections.Generic;//Added for list
using System.IO;//Added for file reading


/// <summary>
/// Because the class implements ISerializable, a formatter calls GetObjectData to write and the
/// (SerializationInfo, StreamingContext) constructor to read instead of copying fields itself.
/// [Serializable] is still required for the type to be accepted.
/// </summary>
[System.Serializable]
public class SavedData : System. Runtime. Serialization. ISerializable 
{
	//Options
	public float	sensitivity;
	/// <summary>
	/// Options are plain floats and bools. A new record leaves them at 0 and false because the
	/// parameterless constructor does not set them.
	/// </summary>
	public float    music;
	public float 	sound;
	public bool		tutorial;
	public bool		reverseaxis;
	public bool		roadassist;
	
	//IMPROVEMENTS
	public int[]    efsunlubebe;   //spell
	/// <summary>
	/// The parameterless constructor allocates only efsunlubebe, hedef, guncelhedef and
	/// guncelhedefbaslangic. Other arrays stay null until assigned elsewhere, and a null array is
	/// written and read back as null.
	/// </summary>
	public int[]    cizerimbak;   //bow
	public int      cizerimbaki;   //bow
	public int[]    bizgiderizormana;   //horseman armordef
	public int      bizgiderizormanai;   //horseman armordef
	public int[]    kafaniyararim;   //sword
	public int      kafaniyararimi;   //sword
	public int[]    gocuk;   //axe
	public int      gocuki;   //axe
	public bool     kurkaldim;   //fur
	public int[]    goturgec;   //throwaxe
	public int      goturgeci;   //throwaxe
	public int[]    goturgecgocuk;   //throwknive
	public int      goturgecgocuki;   //throwknive
    public int[]    sarapci;   //sarapci
    public int[]    muhtelif;
	public int      kackuruslukadamsin;	//kac kurusluk adamsin
	public int      endegerlitas;   //en degerli taş
	public int      kelimdenevar;

	public int      kefsunlubebe;
	public int      kmakine;
	public int      kcizerimbak;
	public int      kbizgiderizormana;
	public int      kkafaniyararim;
	public int      ktas;
	public int      kgocuk;
	public bool     kkurk;
	public int      kgoturgec;
	public int      kgoturgecgocuk;
	public int      neyaptinbakalim;
	public int      kacbasamak;

	public int      guclu;
	public int      saglikli;
	public int      efsunlu;
	public int[]      les;


	//ACHIEVEMENTS
	public int		yaktim;   //ateşle
	public int		tuzakladim;   //kuyuyla
	public int		kestim;
	public int		baltaladim;   //baltayla
	public int		kafasiniyardim;   //kafasını
	public int		buyuluyaktim;   //büyülü ateş
	public int		simsekledim;   //şimşekle
	public int		dondurdum;   //dondurdun
	public int      kelle;
	public int		encokkelle;   //en kelle
	
	public int		encokbukadaroldurdum;
	public int		encokarkaarkayaoldurdum;
	
	public int		kacirdim;
	/// <summary>
	/// A float among int neighbours. Changing a field's type means changing its cast and typeof in
	/// the streaming constructor too.
	/// </summary>
	public float     ortalamaoran;
	public int		enfazlaoran;
	
	public int		nekadaroynadim;
	
	public float		kostum;
	public float		encokbukadarkostum;
	
	public int		tuzagadustum;
	public int		yandim;
	
	public int[]		buyuattim;
	
	public int		toplampuan;
	public int		encokpuan;
	
	/// <summary>
	/// Sized in the parameterless constructor at one slot fewer than AchievementTypes has names.
	/// </summary>
	public int[]			hedef; 
	
	
	/// <summary>
	/// Both of these arrays get three slots in a new record. A loaded record takes whatever lengths
	/// were saved.
	/// </summary>
	public int[]			guncelhedef; 
	public float[]			guncelhedefbaslangic; 
	
	//IAP
	public bool	makinedandikmi;
	public bool	makinedandik;
	public bool	makinenormal;
	public bool	yetersiz;
	/// <summary>
	/// DateTime is a struct, so a new record holds default(DateTime), which is DateTime.MinValue,
	/// until set.
	/// </summary>
	public System.DateTime fbileti;
	public System.DateTime twileti;
	/// <summary>
	/// Null in a new record. A null string is stored as null and comes back as null.
	/// </summary>
	public string banaayakyapma ;
	
	
	
    
    /// <summary>
    /// Used for fresh saves only. Deserialization does not run it and calls the streaming
    /// constructor instead.
    /// </summary>
    public SavedData()
    {
        // Length equals the number of SpellTypes names, so an enum with 4 names gives 4 slots.
        efsunlubebe = new int[System.Enum.GetNames(typeof(GlobalVariables.SpellTypes)).Length];
        // With 6 AchievementTypes names, for example, this gives 5 slots.
        hedef = new int[System.Enum.GetNames(typeof(GlobalVariables.AchievementTypes)).Length-1];
        guncelhedef = new int[3];
        guncelhedefbaslangic = new float[3];
    }
    
    /// <summary>
    /// Called by the formatter on load. Lookups are by key, so read order does not matter. A key
    /// absent from the stream makes GetValue throw SerializationException, so a stream lacking any
    /// of these keys fails to load here.
    /// </summary>
    public SavedData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
        // Key strings must match those in GetObjectData exactly, including case. GetValue returns
        // an object, and the cast unboxes it.
        sensitivity= (float)info.GetValue("Sensitivity", typeof(float));
		music= (float)info.GetValue("Music", typeof(float));
		sound= (float)info.GetValue("Sound", typeof(float));
		tutorial= (bool)info.GetValue("Tutorial", typeof(bool));
		reverseaxis= (bool)info.GetValue("Reverseaxis", typeof(bool));
		roadassist= (bool)info.GetValue("Roadassist", typeof(bool));
		// Arrays come back with the length they were saved with and are not resized to current
		// enum counts. Indexing them by a larger enum needs a length check.
		efsunlubebe= (int[])info.GetValue("Efsunlubebe", typeof(int[]));
		cizerimbak= (int[])info.GetValue("Cizerimbak", typeof(int[]));
		cizerimbaki= (int)info.GetValue("Cizerimbaki", typeof(int));
		bizgiderizormana= (int[])info.GetValue("Bizgiderizormana", typeof(int[]));
		bizgiderizormanai= (int)info.GetValue("Bizgiderizormanai", typeof(int));
		kafaniyararim= (int[])info.GetValue("Kafaniyararim", typeof(int[]));
		kafaniyararimi= (int)info.GetValue("Kafaniyararimi", typeof(int));
		gocuk= (int[])info.GetValue("Gocuk", typeof(int[]));
		gocuki= (int)info.GetValue("Gocuki", typeof(int));
		kurkaldim= (bool)info.GetValue("Kurkaldim", typeof(bool));
		goturgec= (int[])info.GetValue("Goturgec", typeof(int[]));
		goturgeci= (int)info.GetValue("Goturgeci", typeof(int));
		goturgecgocuk= (int[])info.GetValue("Goturgecgocuk", typeof(int[]));
		goturgecgocuki= (int)info.GetValue("Goturgecgocuki", typeof(int));
		sarapci= (int[])info.GetValue("Sarapci", typeof(int[]));
		muhtelif= (int[])info.GetValue("Muhtelif", typeof(int[]));
		kackuruslukadamsin= (int)info.GetValue("Kackuruslukadamsin", typeof(int));
		endegerlitas= (int)info.GetValue("Endegerlitas", typeof(int));
		kelimdenevar= (int)info.GetValue("Kelimdenevar", typeof(int));
		kefsunlubebe= (int)info.GetValue("Kefsunlubebe", typeof(int));
		kmakine= (int)info.GetValue("Kmakine", typeof(int));
		kcizerimbak= (int)info.GetValue("Kcizerimbak", typeof(int));
		kbizgiderizormana= (int)info.GetValue("Kbizgiderizormana", typeof(int));
		kkafaniyararim= (int)info.GetValue("Kkafaniyararim", typeof(int));
		ktas= (int)info.GetValue("Ktas", typeof(int));
		kgocuk= (int)info.GetValue("Kgocuk", typeof(int));
		kkurk= (bool)info.GetValue("Kkurk", typeof(bool));
		kgoturgec= (int)info.GetValue("Kgoturgec", typeof(int));
		kgoturgecgocuk= (int)info.GetValue("Kgoturgecgocuk", typeof(int));
		neyaptinbakalim= (int)info.GetValue("Neyaptinbakalim", typeof(int));
		kacbasamak= (int)info.GetValue("Kacbasamak", typeof(int));
		guclu= (int)info.GetValue("Guclu", typeof(int));
		saglikli= (int)info.GetValue("Saglikli", typeof(int));
		efsunlu= (int)info.GetValue("Efsunlu", typeof(int));
		les= (int[])info.GetValue("Les", typeof(int[]));
		yaktim= (int)info.GetValue("Yaktim", typeof(int));
		tuzakladim= (int)info.GetValue("Tuzakladim", typeof(int));
		kestim= (int)info.GetValue("Kestim", typeof(int));
		baltaladim= (int)info.GetValue("Baltaladim", typeof(int));
		kafasiniyardim= (int)info.GetValue("Kafasiniyardim", typeof(int));
		buyuluyaktim= (int)info.GetValue("Buyuluyaktim", typeof(int));
		simsekledim= (int)info.GetValue("Simsekledim", typeof(int));
		dondurdum= (int)info.GetValue("Dondurdum", typeof(int));
		kelle= (int)info.GetValue("Kelle", typeof(int));
		encokkelle= (int)info.GetValue("Encokkelle", typeof(int));
		encokbukadaroldurdum= (int)info.GetValue("Encokbukadaroldurdum", typeof(int));
		encokarkaarkayaoldurdum= (int)info.GetValue("Encokarkaarkayaoldurdum", typeof(int));
		kacirdim= (int)info.GetValue("Kacirdim", typeof(int));
		ortalamaoran= (float)info.GetValue("Ortalamaoran", typeof(float));
		enfazlaoran= (int)info.GetValue("Enfazlaoran", typeof(int));
		nekadaroynadim= (int)info.GetValue("Nekadaroynadim", typeof(int));
		kostum= (float)info.GetValue("Kostum", typeof(float));
		encokbukadarkostum= (float)info.GetValue("Encokbukadarkostum", typeof(float));
		tuzagadustum= (int)info.GetValue("Tuzagadustum", typeof(int));
		yandim= (int)info.GetValue("Yandim", typeof(int));
		buyuattim= (int[])info.GetValue("Buyuattim", typeof(int[]));
		toplampuan= (int)info.GetValue("Toplampuan", typeof(int));
		encokpuan= (int)info.GetValue("Encokpuan", typeof(int));
		// Same for hedef: its loaded length can differ from the AchievementTypes-based size of a
		// fresh record.
		hedef= (int[])info.GetValue("Hedef", typeof(int[]));
		guncelhedef= (int[])info.GetValue("Guncelhedef", typeof(int[]));
		guncelhedefbaslangic= (float[])info.GetValue("Guncelhedefbaslangic", typeof(float[]));
		makinedandikmi= (bool)info.GetValue("Makinedandikmi", typeof(bool));
		makinedandik= (bool)info.GetValue("Makinedandik", typeof(bool));
		makinenormal= (bool)info.GetValue("Makinenormal", typeof(bool));
		yetersiz= (bool)info.GetValue("Yetersiz", typeof(bool));
		// DateTime round-trips as a value. Both timestamps are always in the stream because
		// GetObjectData writes them even when unset.
		fbileti= (System.DateTime)info.GetValue("Fbileti", typeof(System.DateTime));
		twileti= (System.DateTime)info.GetValue("Twileti", typeof(System.DateTime));
		
		// May be null, because GetObjectData writes the field whatever its value. Casting null to
		// string succeeds.
		banaayakyapma = (string)info.GetValue("Banaayakyapma", typeof(string));	
		


    }
    

    /// <summary>
    /// Writes every field under the key the streaming constructor expects. A field added to the
    /// class but not here is not saved, and after loading it keeps its type default.
    /// </summary>
    public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
		info.AddValue("Sensitivity", sensitivity);
		info.AddValue("Music", music);
		info.AddValue("Sound", sound);
		info.AddValue("Tutorial", tutorial);
		info.AddValue("Reverseaxis", reverseaxis);
		info.AddValue("Roadassist", roadassist);
		// Arrays are passed as objects and the formatter serializes their elements.
		info.AddValue("Efsunlubebe", efsunlubebe);
		info.AddValue("Cizerimbak", cizerimbak);
		info.AddValue("Cizerimbaki", cizerimbaki);
		info.AddValue("Bizgiderizormana", bizgiderizormana);
		info.AddValue("Bizgiderizormanai", bizgiderizormanai);
		info.AddValue("Kafaniyararim", kafaniyararim);
		info.AddValue("Kafaniyararimi", kafaniyararimi);
		info.AddValue("Gocuk", gocuk);
		info.AddValue("Gocuki", gocuki);
		info.AddValue("Kurkaldim", kurkaldim);
		info.AddValue("Goturgec", goturgec);
		info.AddValue("Goturgeci", goturgeci);
		info.AddValue("Goturgecgocuk", goturgecgocuk);
		info.AddValue("Goturgecgocuki", goturgecgocuki);
		info.AddValue("Sarapci", sarapci);
		info.AddValue("Muhtelif", muhtelif);
		info.AddValue("Kackuruslukadamsin", kackuruslukadamsin);
		info.AddValue("Endegerlitas", endegerlitas);
		info.AddValue("Kelimdenevar", kelimdenevar);
		info.AddValue("Kefsunlubebe", kefsunlubebe);
		info.AddValue("Kmakine", kmakine);
		info.AddValue("Kcizerimbak", kcizerimbak);
		info.AddValue("Kbizgiderizormana", kbizgiderizormana);
		info.AddValue("Kkafaniyararim", kkafaniyararim);
		info.AddValue("Ktas", ktas);
		info.AddValue("Kgocuk", kgocuk);
		info.AddValue("Kkurk", kkurk);
		info.AddValue("Kgoturgec", kgoturgec);
		info.AddValue("Kgoturgecgocuk", kgoturgecgocuk);
		info.AddValue("Neyaptinbakalim", neyaptinbakalim);
		info.AddValue("Kacbasamak", kacbasamak);
		info.AddValue("Guclu", guclu);
		info.AddValue("Saglikli", saglikli);
		info.AddValue("Efsunlu", efsunlu);
		info.AddValue("Les", les);
		info.AddValue("Yaktim", yaktim);
		info.AddValue("Tuzakladim", tuzakladim);
		info.AddValue("Kestim", kestim);
		info.AddValue("Baltaladim", baltaladim);
		info.AddValue("Kafasiniyardim", kafasiniyardim);
		info.AddValue("Buyuluyaktim", buyuluyaktim);
		info.AddValue("Simsekledim", simsekledim);
		info.AddValue("Dondurdum", dondurdum);
		info.AddValue("Kelle", kelle);
		info.AddValue("Encokkelle", encokkelle);
		info.AddValue("Encokbukadaroldurdum", encokbukadaroldurdum);
		info.AddValue("Encokarkaarkayaoldurdum", encokarkaarkayaoldurdum);
		info.AddValue("Kacirdim", kacirdim);
		info.AddValue("Ortalamaoran", ortalamaoran);
		info.AddValue("Enfazlaoran", enfazlaoran);
		info.AddValue("Nekadaroynadim", nekadaroynadim);
		info.AddValue("Kostum", kostum);
		info.AddValue("Encokbukadarkostum", encokbukadarkostum);
		info.AddValue("Tuzagadustum", tuzagadustum);
		info.AddValue("Yandim", yandim);
		info.AddValue("Buyuattim", buyuattim);
		info.AddValue("Toplampuan", toplampuan);
		info.AddValue("Encokpuan", encokpuan);
		info.AddValue("Hedef", hedef);
		info.AddValue("Guncelhedef", guncelhedef);
		info.AddValue("Guncelhedefbaslangic", guncelhedefbaslangic);
		info.AddValue("Makinedandikmi", makinedandikmi);
		info.AddValue("Makinedandik", makinedandik);
		info.AddValue("Makinenormal", makinenormal);
		info.AddValue("Yetersiz", yetersiz);
		info.AddValue("Fbileti", fbileti);
		info.AddValue("Twileti", twileti);	
		// Last key written. New entries can go anywhere in this method as long as the constructor
		// reads the same key.
		info.AddValue("Banaayakyapma", banaayakyapma);
		
}
}
