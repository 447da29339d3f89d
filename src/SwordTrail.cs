/*
 * Builds a ribbon mesh from timestamped sections kept newest-first. Iterate puts a new section at
 * the front with the current position, forward, and a normal flipped by side. UpdateTrail drops
 * sections older than m_Time, then rebuilds vertices, normals, UVs and triangles in local space.
 * ClearTrail empties both the mesh and the list.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class SwordTrail : MonoBehaviour 
{
	private Vector3 m_Position;

	public float m_Height=.75f;

	public float m_Time=.15f;

	private List<TrailSection> m_Sections=new List<TrailSection>();

	private TrailSection m_CurrentSection;

	private Matrix4x4 m_LocalSpaceTransform;
	
	private Transform m_Transform;
	
	private Mesh m_Mesh;
	
	private Vector3[] m_Vertices;
	private Vector3[] m_Normals;
	private Vector2[] m_UV;
	   
    void Awake()
    {
		MeshFilter mf = (MeshFilter)GetComponent(typeof(MeshFilter));
        // Reading mesh gives this renderer its own mesh instance, so edits do not touch a shared
        // asset.
        m_Mesh = mf.mesh;
		m_Transform = transform;
    }
       
	public void Iterate (float iterateTime, bool isLeft) 
	{
		m_Position=transform.position;
		
		TrailSection s=new TrailSection ();
		s.point = m_Position;
        s.forward = m_Transform.forward;

        if(isLeft)
            s.normal = m_Transform.up;
        else
            s.normal = -1* m_Transform.up;

		s.time=iterateTime;
		
		// The newest section goes first so the oldest sits at the end, where the age check removes
		// from.
		m_Sections.Insert(0,s);
    }

    public void UpdateTrail(float currentTime,float deltaTime)
    {
        m_Mesh.Clear();

		// For example, with m_Time 0.15 at currentTime 2.0, a section timed 1.84 is removed (1.99
		// < 2.0) and one timed 1.86 is kept.
		while( m_Sections.Count>0 && currentTime > m_Sections [m_Sections.Count-1].time +m_Time ) //Remove old sections
		{
			m_Sections.RemoveAt(m_Sections.Count-1);
        }
        // A quad needs two sections; the mesh is already cleared, so nothing is drawn.
        if(m_Sections.Count<2)
        {
            return;
        }

        // Each section gives two vertices: its point and the point pushed m_Height along its
        // forward.
        int l=m_Sections.Count*2;

        m_Vertices=new Vector3[l];
		m_Normals=new Vector3[l];
		m_UV=new Vector2[l];

        m_CurrentSection= m_Sections[0];
			
		m_LocalSpaceTransform = m_Transform.worldToLocalMatrix;
		
		for(int i=0;i<m_Sections.Count;i++)	
        {
			m_CurrentSection = m_Sections[i];

			float time=0;

			// The newest section gets u=0, and the others get age/m_Time clamped to 1; for
			// example, an age of 0.075 gives 0.5.
			if(i!=0)
			{
				time=Mathf.Clamp01( ( currentTime - m_CurrentSection.time )/m_Time);
			}

			// Sections are stored in world space, so they are converted to this object's local
			// space for the mesh.
			m_Vertices[i*2]= m_LocalSpaceTransform.MultiplyPoint(m_CurrentSection.point);
			m_Vertices[i*2+1]= m_LocalSpaceTransform.MultiplyPoint(m_CurrentSection.point+ m_CurrentSection.forward* m_Height);

			m_Normals[i*2]= m_LocalSpaceTransform.MultiplyVector(m_CurrentSection.normal*-1);
			m_Normals[i*2+1]= m_LocalSpaceTransform.MultiplyVector(m_CurrentSection.normal);
		  
			m_UV[i*2]= new Vector2(time,0);
			m_UV[i*2+1]= new Vector2(time,1);
        }

		//triangles
		int[] tt = new int[(m_Sections.Count-1)*2*3];
		
		// Each neighbouring pair of sections forms two triangles; for example, 3 sections give
		// (0,1,2),(2,1,3),(2,3,4),(4,3,5).
		for(int i=0;i<tt.Length/6;i++)
		{
			tt[i*6] = i*2;
			tt[i*6+1] = i*2+1;
			tt[i*6+2] = i*2+2;
			
			tt[i*6+3] = i*2+2 ;
			tt[i*6+4] = i*2+1;
			tt[i*6+5] = i*2+3;
		}
		
		// Vertices are set before the triangles so every index is in range when the triangles are
		// assigned.
		m_Mesh.vertices=m_Vertices;
		m_Mesh.uv=m_UV;
		m_Mesh.normals=m_Normals;
		m_Mesh.triangles=tt;
    }

    public void ClearTrail()
    {
        if (m_Mesh != null)
        {
            m_Mesh.Clear();
            // The list is replaced as well so old sections cannot reappear on the next update.
            m_Sections = new List<TrailSection>();
        }
    }
}
