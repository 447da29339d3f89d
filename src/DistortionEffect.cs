/*
 * Redirects the main camera into a screen-sized render texture and gives that texture to every
 * distortion material. It also shows the texture full-screen through a GUITexture. When this
 * component sits on a camera, OnPostRender draws a full-screen quad that writes alpha 1 into the
 * alpha channel only, leaving colour untouched.
 */
using UnityEngine;

public class DistortionEffect : MonoBehaviour
{
    public Material[] m_DistortionMaterials;

    public GUITexture m_RenderTextureGUI;

	private RenderTexture m_RenderTexture;
	
	private Camera m_Camera;

	private Rect m_ScreenRect;

	private Material m_Mat;

	void Start()
	{		
		// The size is taken once at Start with a 24-bit depth buffer, so later resolution changes
		// are not followed.
		m_RenderTexture=new RenderTexture(Screen.width,Screen.height,24);
		m_RenderTexture.isPowerOfTwo=false;
		m_RenderTexture.anisoLevel=0;
		m_RenderTexture.generateMips=false;
        
		m_RenderTexture.Create();
		
        for (int i = 0; i < m_DistortionMaterials.Length; i++)
        {
            // Every material shares this one texture, so all of them sample the same frame.
            m_DistortionMaterials[i].mainTexture = m_RenderTexture;
        }
		
		m_Camera = Camera.main;
		m_Camera.targetTexture = m_RenderTexture;
		RenderTexture.active = m_RenderTexture;
		
		// The inset is offset by half the screen so the image covers the whole screen when the
		// GUITexture sits at viewport centre.
		m_RenderTextureGUI.pixelInset=new Rect(-Screen.width*0.5f,-Screen.height*0.5f,Screen.width,Screen.height);
		m_RenderTextureGUI.texture=m_RenderTexture;

		// The inline shader writes a constant (0,0,0,_Alpha) through ColorMask A, ignoring depth
		// and culling, so only alpha changes.
		m_Mat = new Material ("Shader \"Hidden/Clear Alpha\" {" +
		                      "Properties { _Alpha(\"Alpha\", Float)=1.0 } " +
		                      "SubShader {" +
		                      "    Pass {" +
		                      "        ZTest Always Cull Off ZWrite Off" +
		                      "        ColorMask A" +
		                      "        SetTexture [_Dummy] {" +
		                      "            constantColor(0,0,0,[_Alpha]) combine constant }" +
		                      "    }" +
		                      "}" +
		                      "}");
	}
	
	void OnPostRender()
	{
		GL.PushMatrix();
		// LoadOrtho maps 0..1 to the full viewport, so the unit quad below covers it.
		GL.LoadOrtho();
		
		m_Mat.SetFloat("_Alpha", 1f);
		m_Mat.SetPass(0);
			
		GL.Begin(GL.QUADS);
			
		GL.Vertex3(0, 0, 0.1f);
		GL.Vertex3(1f, 0, 0.1f);
		GL.Vertex3(1f, 1f, 0.1f);
		GL.Vertex3(0, 1f, 0.1f);
			
		GL.End();
		GL.PopMatrix();		
	}
}
