/*
 * Plays named clips on the tank's child Animation for start, stop, fire, hit, receive, death and
 * rebirth, skipping any clip the model lacks, and spawns pooled effects. A hit raises a UI hit
 * effect, and on the main role it also reports the attacker. A shell landing on the main role
 * shakes the camera. Rebirth attaches an invincibility effect, which death or the next rebirth
 * returns to the pool.
 */
using UnityEngine;

/// <summary>
/// 坦克的动作: 起步/停止/开火/受击/死亡/复活播放同名动画 (有 Animation 且有该动画时) 和特效;
/// 受击时显示暴击/闪避字样, 主角被击中时提示被击方向并抖动摄像机; 履带贴图随速度滚动
/// </summary>
public class PlayerAnimationController : MonoBehaviour
{
    private MaterialAnimtion mTrackAnim;
    private GameObject mInvincible;

    void Play(string clip)
    {
        Animation anim = GetComponentInChildren<Animation>();
        if (anim != null && anim[clip] != null)
        {
            anim.Play(clip);
        }
    }

    bool IsMainRole
    {
        get { return GetComponent<PlayerController>().isMainRole; }
    }

    GameObject SpawnEffect(PoolObjectType type)
    {
        GameObject obj = PoolManager.Instance.SpawnObject(type);
        obj.transform.position = transform.position;
        obj.GetComponent<EffectController>().Play(null);
        return obj;
    }

    public void OnStart() { Play("Start"); }

    public void OnStop() { Play("Stop"); }

    public void OnFire() { Play("Fire"); }

    // 被 attackId 击中 (主角或攻击者是自己时调用): 暴击/闪避字样显示在坦克上方
    public void OnHit(uint attackId, uint hitType)
    {
        Play("Hit");
        Camera cam = CameraSmoothFollow.GetMainCamera();
        if (GameUIController.ShowHittedEffect != null && UICamera.currentCamera != null)
        {
            // Projects a point 3 units above the tank from the main camera to the screen, then
            // into the UI camera's world space, zeroing z.
            Vector3 pos = UICamera.currentCamera.ScreenToWorldPoint(cam.WorldToScreenPoint(transform.position + Vector3.up * 3));
            pos.z = 0;
            GameUIController.ShowHittedEffect(pos, hitType, attackId == PlayerData.instance.playerId);
        }
        if (IsMainRole && GameUIController.OnMainPlayerReceive != null)
        {
            GameUIController.OnMainPlayerReceive(attackId);
        }
    }

    // 炮弹落到本坦克上
    public void OnReceive(uint ownerId)
    {
        Play("Receive");
        if (IsMainRole)
        {
            CameraSmoothFollow.Instance.BeginShake(0.3f);
        }
    }

    public void OnDead(bool visible)
    {
        Play("Dead");
        ClearInvincible();
        if (visible)
        {
            SpawnEffect(PoolObjectType.DestroyTankEffect);
        }
    }

    public void OnReborn()
    {
        Play("Reborn");
        ClearInvincible();
        mInvincible = SpawnEffect(PoolObjectType.BuffInvincible);
        mInvincible.transform.parent = transform;
    }

    void ClearInvincible()
    {
        // Despawns only while the effect is still parented here. mInvincible is cleared either
        // way, so a second call does nothing.
        if (mInvincible != null && mInvincible.transform.parent == transform)
        {
            PoolManager.Instance.DespawnObject(mInvincible, false);
        }
        mInvincible = null;
    }

    public void UpdateTrackAnim(float forwardSpeed, float moveDir)
    {
        if (mTrackAnim == null)
        {
            mTrackAnim = GetComponentInChildren<MaterialAnimtion>();
            if (mTrackAnim == null)
            {
                return;
            }
            // The lookup and material naming happen once. A tank without MaterialAnimtion repeats
            // the lookup on every call.
            mTrackAnim.SetMatName(mTrackAnim.GetComponent<MeshRenderer>().material.name.ToLower());
        }
        // Scroll offset is 0.003 times speed, signed by moveDir: speed 10 forward gives 0.03, and
        // reversing negates it.
        mTrackAnim.EnableAnim(true, new Vector2(0, 0.003f * forwardSpeed * moveDir));
    }
}
