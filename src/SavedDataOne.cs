/*
 * Holds a smaller record with the same kinds of public fields and serializes it through
 * ISerializable. It uses the same key names that SavedDataFour uses for its matching fields, and
 * every key it writes is also written by SavedDataFour. GetObjectData and the two-argument
 * constructor must stay in step: each key the constructor reads has to be present, or GetValue
 * throws SerializationException. The parameterless constructor only sizes efsunlubebe, so the
 * other arrays start null.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

/// <summary>
/// Formatters refuse types without this attribute even when they implement ISerializable.
/// </summary>
[SerializableAttribute()]
public class SavedDataOne : ISerializable
{
	/// <summary>
	/// The first four fields have no initializer, so a new record holds 0 or false there until set.
	/// </summary>
	public float sensitivity;
	public float music;	
	public float sound;
	public bool tutorial;
	public bool reverseaxis = false;
	public bool roadassist = false;
	/// <summary>
	/// Only this array is allocated in a new record. cizerimbak, bizgiderizormana, kafaniyararim,
	/// gocuk, goturgec, goturgecgocuk, sarapci and muhtelif start null and are saved as null unless
	/// assigned.
	/// </summary>
	public int[] efsunlubebe;
	public int[] cizerimbak;
	public int cizerimbaki = 0;
	public int[] bizgiderizormana;
	public int bizgiderizormanai = 0;
	public int[] kafaniyararim;
	public int kafaniyararimi = 0;
	public int[] gocuk;
	public int gocuki = 0;
	public bool kurkaldim = false;
	public int[] goturgec;
	public int goturgeci = 0;
	public int[] goturgecgocuk;
	public int goturgecgocuki = 0;
	public int[] sarapci;
	public int[] muhtelif;
    public int kackuruslukadamsin = 0;
	public int endegerlitas = 0;
	public int kelimdenevar = 0;
	public int kefsunlubebe = 0;
	public int kmakine = 0;
	public int kcizerimbak = 0;
	public int kbizgiderizormana = 0;
	public int kkafaniyararim = 0;
	public int ktas = 0;
	public int kgocuk = 0;
	public bool kkurk = false;
	public int kgoturgec = 0;
	public int kgoturgecgocuk = 0;
	
	public int neyaptinbakalim = 0;
	public int kacbasamak = 0;
		
	public int guclu = 0;
	public int saglikli = 0;
	public int efsunlu = 0;
	
	public string banaayakyapma;

    /// <summary>
    /// One slot per SpellTypes name: an enum with 5 names gives indices 0 to 4. A loaded record
    /// keeps whatever length was saved instead.
    /// </summary>
    public SavedDataOne()
    {
		//efsunlubebe
		this.efsunlubebe = new int[Enum.GetNames(typeof(GlobalVariables.SpellTypes)).Length];
    }
	
    /// <summary>
    /// Runs instead of the parameterless constructor. Field initializers still apply, but the
    /// enum-sized allocation does not, and every field is then overwritten from its key. Each key
    /// read here is also written by SavedDataFour.GetObjectData. Stored keys that are never read,
    /// such as SavedDataFour's extra ones, cause no error.
    /// </summary>
    public SavedDataOne (SerializationInfo info, StreamingContext context)
    {
		this.sensitivity = (float) info.GetValue("Sensitivity", typeof(float));
		this.music = (float) info.GetValue("Music", typeof(float));		
		this.sound = (float) info.GetValue("Sound", typeof(float));
		this.tutorial = (bool) info.GetValue("Tutorial", typeof(bool));
		this.reverseaxis = (bool) info.GetValue("Reverseaxis", typeof(bool));
		this.roadassist = (bool) info.GetValue("Roadassist", typeof(bool));
		this.efsunlubebe = (int[])info.GetValue("Efsunlubebe", typeof(int[]));
		this.cizerimbak = (int[])info.GetValue("Cizerimbak", typeof(int[]));
		this.cizerimbaki = (int)info.GetValue("Cizerimbaki", typeof(int));
		this.bizgiderizormana = (int[])info.GetValue("Bizgiderizormana", typeof(int[]));
		this.bizgiderizormanai = (int)info.GetValue("Bizgiderizormanai", typeof(int));
		this.kafaniyararim = (int[])info.GetValue("Kafaniyararim", typeof(int[]));
		this.kafaniyararimi = (int)info.GetValue("Kafaniyararimi", typeof(int));
		this.gocuk = (int[])info.GetValue("Gocuk", typeof(int[]));
		this.gocuki = (int)info.GetValue("Gocuki", typeof(int));
		this.kurkaldim = (bool)info.GetValue("Kurkaldim", typeof(bool));
		this.goturgec = (int[])info.GetValue("Goturgec", typeof(int[]));
		this.goturgeci = (int)info.GetValue("Goturgeci", typeof(int));
		this.goturgecgocuk = (int[])info.GetValue("Goturgecgocuk", typeof(int[]));
		this.goturgecgocuki = (int)info.GetValue("Goturgecgocuki", typeof(int));
		this.sarapci = (int[])info.GetValue("Sarapci", typeof(int[]));
		this.muhtelif = (int[])info.GetValue("Muhtelif", typeof(int[]));
		this.kackuruslukadamsin = (int)info.GetValue("Kackuruslukadamsin", typeof(int));
		this.endegerlitas = (int)info.GetValue("Endegerlitas", typeof(int));
		this.kelimdenevar = (int)info.GetValue("Kelimdenevar", typeof(int));
		this.kefsunlubebe = (int)info.GetValue("Kefsunlubebe", typeof(int));
		this.kmakine = (int)info.GetValue("Kmakine", typeof(int));
		this.kcizerimbak = (int)info.GetValue("Kcizerimbak", typeof(int));
		this.kbizgiderizormana = (int)info.GetValue("Kbizgiderizormana", typeof(int));
		this.kkafaniyararim = (int)info.GetValue("Kkafaniyararim", typeof(int));
		this.ktas = (int)info.GetValue("Ktas", typeof(int));
		this.kgocuk = (int)info.GetValue("Kgocuk", typeof(int));
		this.kkurk = (bool)info.GetValue("Kkurk", typeof(bool));
		this.kgoturgec = (int)info.GetValue("Kgoturgec", typeof(int));
		this.kgoturgecgocuk = (int)info.GetValue("Kgoturgecgocuk", typeof(int));
		this.neyaptinbakalim = (int)info.GetValue("Neyaptinbakalim", typeof(int));
		this.kacbasamak = (int)info.GetValue("Kacbasamak", typeof(int));
		this.guclu = (int)info.GetValue("Guclu", typeof(int));
		this.saglikli = (int)info.GetValue("Saglikli", typeof(int));
		this.efsunlu = (int)info.GetValue("Efsunlu", typeof(int));
		// A missing key throws here just like the others, so this entry must exist in any data
		// loaded by this constructor.
		this.banaayakyapma = (string) info.GetValue("Banaayakyapma", typeof(string));
    }
	
    /// <summary>
    /// Writes exactly the keys the constructor reads, in the same order. A duplicate key would
    /// throw SerializationException. A new field needs both an AddValue here and a GetValue above,
    /// and data saved before the addition will then fail to load at the new key.
    /// </summary>
    public void GetObjectData (SerializationInfo info, StreamingContext context)
    {
		info.AddValue("Sensitivity", this.sensitivity);
		info.AddValue("Music", this.music);		
		info.AddValue("Sound", this.sound);
		info.AddValue("Tutorial", this.tutorial);
		info.AddValue("Reverseaxis", this.reverseaxis);
		info.AddValue("Roadassist", this.roadassist);
		info.AddValue("Efsunlubebe", this.efsunlubebe);
		info.AddValue("Cizerimbak", this.cizerimbak);
		info.AddValue("Cizerimbaki", this.cizerimbaki);
		info.AddValue("Bizgiderizormana", this.bizgiderizormana);
		info.AddValue("Bizgiderizormanai", this.bizgiderizormanai);
		info.AddValue("Kafaniyararim", this.kafaniyararim);
		info.AddValue("Kafaniyararimi", this.kafaniyararimi);
		info.AddValue("Gocuk", this.gocuk);
		info.AddValue("Gocuki", this.gocuki);
		info.AddValue("Kurkaldim", this.kurkaldim);
		info.AddValue("Goturgec", this.goturgec);
		info.AddValue("Goturgeci", this.goturgeci);
		info.AddValue("Goturgecgocuk", this.goturgecgocuk);
		info.AddValue("Goturgecgocuki", this.goturgecgocuki);
		info.AddValue("Sarapci", this.sarapci);
		info.AddValue("Muhtelif", this.muhtelif);
		info.AddValue("Kackuruslukadamsin", this.kackuruslukadamsin);
		info.AddValue("Endegerlitas", this.endegerlitas);
		info.AddValue("Kelimdenevar", this.kelimdenevar);
		info.AddValue("Kefsunlubebe", this.kefsunlubebe);
		info.AddValue("Kmakine", this.kmakine);
		info.AddValue("Kcizerimbak", this.kcizerimbak);
		info.AddValue("Kbizgiderizormana", this.kbizgiderizormana);
		info.AddValue("Kkafaniyararim", this.kkafaniyararim);
		info.AddValue("Ktas", this.ktas);
		info.AddValue("Kgocuk", this.kgocuk);
		info.AddValue("Kkurk", this.kkurk);
		info.AddValue("Kgoturgec", this.kgoturgec);
		info.AddValue("Kgoturgecgocuk", this.kgoturgecgocuk);
		info.AddValue("Neyaptinbakalim", this.neyaptinbakalim);
		info.AddValue("Kacbasamak", this.kacbasamak);
		info.AddValue("Guclu", this.guclu);
		info.AddValue("Saglikli", this.saglikli);
		info.AddValue("Efsunlu", this.efsunlu);
		info.AddValue("Banaayakyapma", this.banaayakyapma);
    }
}
