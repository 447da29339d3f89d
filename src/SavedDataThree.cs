/*
 * Stores an int array and a string under two ISerializable keys. A new record sizes neleraldinla
 * to one slot per InAppItemType name, while a loaded record keeps its saved length.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

[SerializableAttribute()]
public class SavedDataThree : ISerializable
{
	public int[] neleraldinla; //eski
	public string banaayakyapma; //eski

    public SavedDataThree()
    {
		//neleraldinla
		this.neleraldinla = new int[Enum.GetNames(typeof(GlobalVariables.InAppItemType)).Length];
    }
	
    public SavedDataThree (SerializationInfo info, StreamingContext context)
    {
		this.neleraldinla = (int[])info.GetValue("Neleraldinla", typeof(int[])); //eski
		this.banaayakyapma = (string) info.GetValue("Banaayakyapma", typeof(string)); //eski
    }
	
    public void GetObjectData (SerializationInfo info, StreamingContext context)
    {
		info.AddValue("Neleraldinla", this.neleraldinla); //eski
		info.AddValue("Banaayakyapma", this.banaayakyapma); //eski
    }
}
