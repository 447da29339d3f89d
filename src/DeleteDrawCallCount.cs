/*
 * Each frame, counts the scene GameObjects that have a Renderer currently visible to a camera and
 * shows that number in the attached GUIText.
 */
using UnityEngine;
using System.Collections;

public class DeleteDrawCallCount : MonoBehaviour {

    private GameObject[] _AllGameObjects;
    private int _DrawCalls;
    private Renderer _CurrentRenderer;

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        // Reset every frame so the shown value covers only the current frame instead of growing as
        // a running total.
        _DrawCalls = 0;
        _AllGameObjects = FindObjectsOfType<GameObject>();

        if (_AllGameObjects != null && _AllGameObjects.Length > 0)
        {
            foreach (var Obj in _AllGameObjects)
            {
                _CurrentRenderer = Obj.GetComponent<Renderer>();
                // Objects without a Renderer are skipped; isVisible is true when any camera
                // renders the object, including the editor's scene view.
                if (_CurrentRenderer != null && _CurrentRenderer.isVisible)
                {
                    _DrawCalls += 1;
                }
            }
        }

        guiText.text = _DrawCalls.ToString();
    }

    IEnumerator GetAllObject()
    {
        yield return new WaitForSeconds(4);
        _AllGameObjects = FindObjectsOfType<GameObject>();
    }
}
