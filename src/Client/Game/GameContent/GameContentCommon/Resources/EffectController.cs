/*
 * Plays the particle systems and mesh renderers under its object as one effect, tracks how long it
 * runs, and afterwards returns the object to the pool or destroys it. Play starts everything and
 * the timer; Update auto-plays, ends a non-looping effect after its longest particle duration and
 * fires the end callback once; Stop halts particles and flags removal, which LateUpdate carries
 * out.
 */
using UnityEngine;

public class EffectController : MonoBehaviour
{	
	public bool 			playAutomatically;	
	public bool 			autoRemove = true;	
	public bool 			usePool    = true;

	public AudioClip		se;
	public float 			sePlayDelayTime;

	protected bool 			mIsPlaying;
	protected bool 			mAutoPlay;
	protected bool 			mIsRemove;
	protected bool 			mIsLoop;
	
	protected ParticleSystem[]		particles;
	protected MeshRenderer[]		mRendererList;
	
	float				    mEffectTimer;
	/// <summary>
	/// Longest particle duration found in Awake; it stays 0 when there are no particle systems, so
	/// a non-looping effect then stops on the first Update after Play.
	/// </summary>
	float 					mEffectTime;

	protected EffectEndDelegate 	onEffectEnd;

	public delegate void EffectEndDelegate();	

    /// <summary>
    /// True while any particle system, children included, still has live particles; false when
    /// there are none.
    /// </summary>
    public bool IsAlive
    {
        get
        {
            if (particles != null)
            {
                for (int i = 0; i < particles.Length; ++i)
                {
                    ParticleSystem particle = particles[i];
                    if (particle.IsAlive(true))
                    {
                        return true;
                    }
                }
            }


            return false;
        }
    }


	public bool isPlaying
	{
		get { return mIsPlaying; }
	}

	public virtual void Dispose()
	{
		onEffectEnd = null;
	}

	protected virtual void Awake()
	{
		particles         = GetComponentsInChildren<ParticleSystem>();
        mRendererList     = GetComponentsInChildren<MeshRenderer>();
        mIsLoop           = false;       

        if (particles != null)
        {
            for (int i = 0; i < particles.Length; ++i)
            {
                ParticleSystem particle = particles[i];
                if (particle.duration > mEffectTime)
                {
                    mEffectTime = particle.duration;
                }

                // One looping system makes the whole effect loop, so it never stops by itself.
                if (particle.loop)
                {
                    mIsLoop = true;
                }
            }
        }
    }

    void OnEnable()
    {
        // OnEnable and Start both copy the flag, so a pooled object auto-plays again each time it
        // is re-enabled.
        mAutoPlay = playAutomatically;
    }

    protected virtual void Start()
    {
        mAutoPlay = playAutomatically;
    }
    
    protected virtual void Update()
    {
        if (mAutoPlay == true)
        {
            Play();
            mAutoPlay = false;
        }

        if (mIsPlaying == true)
        {
            mEffectTimer += Time.deltaTime;
            if (mEffectTimer > mEffectTime)
            {
                if (mIsLoop == true)
                {
                    mEffectTimer = 0;
                }
                else
                {
                    Stop();
                }
            }
        }

        // Runs after the timer check, so when Stop happens in this Update the callback fires in
        // the same frame, before LateUpdate removes the object.
        if (onEffectEnd != null && isPlaying == false)
        {
            onEffectEnd();
            onEffectEnd = null;
        }
    }

    void LateUpdate()
    {
        if (mIsRemove == true)
        {
            Remove();
        }
    }

    public virtual void Play(EffectEndDelegate callback = null)
    {
        onEffectEnd = callback;

        if (gameObject.activeSelf == false)
        {
            gameObject.SetActive(true);
        }

        if (particles != null)
        {
            for (int i = 0; i < particles.Length; ++i)
            {
                ParticleSystem particle = particles[i];
                particle.Play(true);
            }
        }

        if (mRendererList != null)
        {
            for (int i = 0; i < mRendererList.Length; ++i)
            {
                MeshRenderer mr = mRendererList[i];
                mr.enabled = true;
            }
        }

        if (se != null)
        {
            // Invoke finds PlaySE by name after sePlayDelayTime seconds, so renaming that method
            // silently drops the sound.
            Invoke("PlaySE", sePlayDelayTime);
        }

        mIsPlaying = true;
        mEffectTimer = 0;
    }


    public virtual void Stop(bool reset = false)
    {
        // reset true drops the callback so it never fires.
        if (reset == true)
        {
            onEffectEnd = null;
        }

        mIsPlaying = false;

        if (particles != null)
        {
            for (int i = 0; i < particles.Length; ++i)
            {
                ParticleSystem particle = particles[i];
                particle.Stop(true);
            }
        }       

        if (autoRemove)
        {
            mIsRemove = true;
        }
    }

    protected virtual void Remove()
    {
        mIsRemove = false;

        if (usePool)
        {
            PoolManager.Instance.DespawnObject(gameObject, false);
        }
        else
        {
            Destroy(gameObject);
        }

        // Remove clears the callback, so one not yet fired by Update before this LateUpdate is
        // dropped.
        onEffectEnd = null;
    }

    protected virtual void PlaySE()
    {
        SoundManager.Instance.PlayEffectOneShot(se, false);
    }
}
