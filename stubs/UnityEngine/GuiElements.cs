// Stand-in for the Unity engine's Font, FontStyle, GUIText and GUITexture (UnityEngine); only what src/ calls.
// Nothing is drawn: the elements keep their text, texture and inset; fonts have no glyph texture to fill.
namespace UnityEngine
{
	public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

	public sealed class Font : Object
	{
		/// <summary>Fills a dynamic font's glyph texture ahead of use; no glyphs are drawn here.</summary>
		public void RequestCharactersInTexture(string characters, int size = 0, FontStyle style = FontStyle.Normal) {}
	}

	public sealed class GUIText : Behaviour
	{
		public string text = "";
	}

	public sealed class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}
}
