/*
 * Spawns pooled bullets at the fire point's position and rotation. Fire works out a locally fired
 * shot with a raycast; SyncFire replays a shot whose hit position is already known. Both pass the
 * end point to BulletController.SetEndPoint, which handles the flight and the impact.
 */
using UnityEngine;

public class FireBulletController : MonoBehaviour
{
    public void SyncFire(uint playerID, Vector3 hitpos, GameObject target)
    {
        GameObject bullet = PoolManager.Instance.SpawnObject(PoolObjectType.Bullet);
        bullet.SetActive(true);
        bullet.transform.position = transform.position;
        bullet.transform.rotation = transform.rotation;
        BulletController bc = bullet.GetComponent<BulletController>();
        bc.isMainRoleFire = false;
        // Sets the hit height to the muzzle's height, so the synced bullet flies level.
        hitpos.y = transform.position.y;
        bc.SetEndPoint(playerID, hitpos, target);
    }

    public GameObject Fire(uint playerID, Vector3 rayPos, float distance, out Vector3 hitpos)
    {
        GameObject bullet = PoolManager.Instance.SpawnObject(PoolObjectType.Bullet);
        bullet.SetActive(true);
        bullet.transform.position = transform.position;
        bullet.transform.rotation = transform.rotation;
        BulletController bc = bullet.GetComponent<BulletController>();
        // True only when the shooter id equals the local player's id.
        bc.isMainRoleFire = playerID == PlayerData.instance.playerId;
        RaycastHit ct;
        Vector3 firedir = transform.TransformDirection(Vector3.forward);
        // The inverted mask lets the ray hit every layer except layer 13.
        int layerMask = 1 << 13;
        layerMask = ~layerMask;
        GameObject target = null;
        GameObject objHit = null;
        // The ray starts at rayPos but points along the fire point's forward axis.
        if (Physics.Raycast(rayPos, firedir, out ct, distance, layerMask))
        {
            hitpos = ct.point;
            objHit = ct.transform.gameObject;
            target = objHit;

            TankController tankCtl = objHit.GetComponent<TankController>();
            if(tankCtl != null && tankCtl.isDead)
            {
                // A hit on a dead tank counts as a miss: the end point is 150 units ahead and the
                // returned target is null. The bullet still receives the dead tank's object for
                // its impact notification.
                hitpos = transform.position + firedir * 150;
                target = null;
            }
        }
        else
        {
            // A miss ends 150 units ahead of the muzzle along its forward direction.
            hitpos = transform.position + firedir * 150;
        }
        bc.SetEndPoint(playerID, hitpos, objHit);
        return target;
    }
}
