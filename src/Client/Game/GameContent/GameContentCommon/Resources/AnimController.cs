/*
 * Breaks an object apart physically: Play raises it, gives every object in its hierarchy a box
 * collider and a rigidbody pushed by an explosion, and spawns the pooled DestroyEffectWood effect
 * at its position. Update destroys the whole object once existTime runs out.
 */
using UnityEngine;


public class AnimationController : MonoBehaviour
{
    public float mass = 1.0f;

    private float mExistTimer;
	public float existTime = 5.0f;

    public void Play(Vector3 hitPos)
    {
        gameObject.transform.position = gameObject.transform.position + Vector3.up * 3f;
        GameUtil.SetLayer(gameObject, 11);

        // GetComponentsInChildren includes this object itself, so the root also gets physics.
        Transform[] trans = gameObject.GetComponentsInChildren<Transform>();
        for (int i = 0; i < trans.Length; ++i)
        {
            GameObject obj = trans[i].gameObject;

            obj.AddComponent<BoxCollider>();
            Rigidbody body = obj.AddComponent<Rigidbody>();
            body.mass = mass;
            body.AddExplosionForce(50, transform.position, 5f);
        }

        mExistTimer = existTime;

        GameObject effect = PoolManager.Instance.SpawnObject(PoolObjectType.DestroyEffectWood);
        effect.transform.position = transform.position;
        EffectController controller = effect.GetComponent<EffectController>();
        controller.Play();
    }

    void Update()
    {
        // With existTime 0 or less the countdown never starts and the object is not destroyed
        // here.
        if (mExistTimer > 0)
        {
            mExistTimer-= Time.deltaTime;

            if (mExistTimer < 0)
            {
                Destroy(gameObject);
            }
        }
    }
}
