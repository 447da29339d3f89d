/*
 * Destroys this object after more than ten seconds without a parent; time spent parented pauses
 * the count without resetting it.
 */
using UnityEngine;

public class RagdollPart : MonoBehaviour
{
    public float _ElapsedTime;
    private float _LifeTime = 10.0f;

    void Update()
    {
        if (this.transform.parent == null)
        {
            _ElapsedTime += Time.deltaTime;
            if (_ElapsedTime > _LifeTime)
            {
                Destroy(base.gameObject);
            }
        }
    }
}
