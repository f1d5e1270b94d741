using UnityEngine;

/// <summary>
/// 坦克的动作: 起步/停止/开火/受击/死亡/复活播放同名动画 (有 Animation 且有该动画时), 履带随速度滚动
/// </summary>
public class PlayerAnimationController : MonoBehaviour
{
    public float trackOffset;

    void Play(string clip)
    {
        Animation anim = GetComponentInChildren<Animation>();
        if (anim != null && anim[clip] != null)
        {
            anim.Play(clip);
        }
    }

    public void OnStart() { Play("Start"); }

    public void OnStop() { Play("Stop"); }

    public void OnFire() { Play("Fire"); }

    public void OnHit(uint attackId, uint hitType) { Play("Hit"); }

    public void OnReceive(uint ownerId) { Play("Receive"); }

    public void OnDead(bool visible) { Play("Dead"); }

    public void OnReborn() { Play("Reborn"); }

    public void UpdateTrackAnim(float forwardSpeed, float moveDir)
    {
        trackOffset += forwardSpeed * moveDir * Time.deltaTime;
    }
}
