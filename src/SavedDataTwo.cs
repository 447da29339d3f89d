/*
 * Holds saved integer, float, array, flag, timestamp and string fields and serializes them through
 * ISerializable. GetObjectData writes each field under a fixed string key, and the serialization
 * constructor reads the same keys back. The two key lists must therefore stay in step, and a new
 * field has to be added to both. The parameterless constructor sizes three arrays for a fresh
 * save, while les and buyuattim stay null until something assigns them.
 */
using System;
using System.Runtime.Serialization;

[System.Serializable]
public class SavedDataTwo : ISerializable {
    public int[] les;
    public int yaktim, tuzakladim, kestim, baltaladim, kafasiniyardim, buyuluyaktim, simsekledim, dondurdum, kelle;
    public int encokkelle, encokbukadaroldurdum, encokarkaarkayaoldurdum, kacirdim;
    public float ortalamaoran;
    public int enfazlaoran, nekadaroynadim;
    public float kostum, encokbukadarkostum;
    public int tuzagadustum, yandim;
    public int[] buyuattim;
    public int toplampuan, encokpuan;
    public int[] hedef;
    public int[] guncelhedef;
    public float[] guncelhedefbaslangic;
    public bool makinedandikmi;
    public bool makinedandik, makinenormal, yetersiz;
    public DateTime fbileti, twileti;
    public string banaayakyapma;

    public SavedDataTwo() {
        // One slot per AchievementTypes name minus one: with 10 names in the enum, hedef gets 9
        // entries.
        hedef = new int[Enum.GetNames(typeof(GlobalVariables.AchievementTypes)).Length - 1];
        // Both arrays are sized to three, so an index valid in one is valid in the other.
        guncelhedef = new int[3];
        guncelhedefbaslangic = new float[3];
    }

    /// <summary>
    /// The formatter calls this constructor instead of the parameterless one when reading, so no
    /// array sizing from that constructor happens and every array comes only from the stream.
    /// GetValue throws SerializationException when a key is missing, so a stream saved before a key
    /// existed fails here unless the caller handles it.
    /// </summary>
    public SavedDataTwo(
        SerializationInfo info, StreamingContext context ) {
        les = (int[])info.GetValue("Les", typeof(int[]));
        yaktim = (int)info.GetValue("Yaktim", typeof(int));
        tuzakladim = (int)info.GetValue("Tuzakladim", typeof(int));
        kestim = (int)info.GetValue("Kestim", typeof(int));
        baltaladim = (int)info.GetValue("Baltaladim", typeof(int));
        kafasiniyardim = (int)info.GetValue("Kafasiniyardim", typeof(int));
        buyuluyaktim = (int)info.GetValue("Buyuluyaktim", typeof(int));
        simsekledim = (int)info.GetValue("Simsekledim", typeof(int));
        dondurdum = (int)info.GetValue("Dondurdum", typeof(int));
        kelle = (int)info.GetValue("Kelle", typeof(int));
        encokkelle = (int)info.GetValue("Encokkelle", typeof(int));
        encokbukadaroldurdum = (int)info.GetValue("Encokbukadaroldurdum", typeof(int));
        encokarkaarkayaoldurdum = (int)info.GetValue("Encokarkaarkayaoldurdum", typeof(int));
        kacirdim = (int)info.GetValue("Kacirdim", typeof(int));
        ortalamaoran = (float)info.GetValue("Ortalamaoran", typeof(float));
        enfazlaoran = (int)info.GetValue("Enfazlaoran", typeof(int));
        nekadaroynadim = (int)info.GetValue("Nekadaroynadim", typeof(int));
        kostum = (float)info.GetValue("Kostum", typeof(float));
        encokbukadarkostum = (float)info.GetValue("Encokbukadarkostum", typeof(float));
        tuzagadustum = (int)info.GetValue("Tuzagadustum", typeof(int));
        yandim = (int)info.GetValue("Yandim", typeof(int));
        buyuattim = (int[])info.GetValue("Buyuattim", typeof(int[]));
        toplampuan = (int)info.GetValue("Toplampuan", typeof(int));
        encokpuan = (int)info.GetValue("Encokpuan", typeof(int));
        // The length comes from the stored array, not the current enum, so an older save can hold
        // a different number of entries than a fresh instance.
        hedef = (int[])info.GetValue("Hedef", typeof(int[]));
        guncelhedef = (int[])info.GetValue("Guncelhedef", typeof(int[]));
        guncelhedefbaslangic = (float[])info.GetValue("Guncelhedefbaslangic", typeof(float[]));
        makinedandikmi = (bool)info.GetValue("Makinedandikmi", typeof(bool));
        makinedandik = (bool)info.GetValue("Makinedandik", typeof(bool));
        makinenormal = (bool)info.GetValue("Makinenormal", typeof(bool));
        yetersiz = (bool)info.GetValue("Yetersiz", typeof(bool));
        fbileti = (DateTime)info.GetValue("Fbileti", typeof(DateTime));
        twileti = (DateTime)info.GetValue("Twileti", typeof(DateTime));
        // A null written by GetObjectData reads back as null, for this string and for the arrays.
        banaayakyapma = (string)info.GetValue("Banaayakyapma", typeof(string));
    }

    /// <summary>
    /// Values are looked up by name, so the order of AddValue calls need not match the reads, but
    /// each key must be spelled exactly as the constructor requests it.
    /// </summary>
    public void GetObjectData(
        SerializationInfo info, StreamingContext context) {
        // les and buyuattim may still be null here if never assigned; AddValue accepts null and it
        // is restored as null.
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
        // Timestamps never set hold DateTime.MinValue and are saved with that value.
        info.AddValue("Fbileti", fbileti);
        info.AddValue("Twileti", twileti);
        info.AddValue("Banaayakyapma", banaayakyapma);
    }
}
