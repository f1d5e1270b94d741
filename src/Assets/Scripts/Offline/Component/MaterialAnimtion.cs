/*
 * Scrolls the main texture of one material on this object's renderer by adding an offset to
 * _MainTex each frame. SetMatName picks the material, EnableAnim sets the step, and
 * EnableAotuUpdate decides whether the step repeats. With autoAnim set, Update does all three
 * itself from the serialized speed and axis.
 */
using System;
using UnityEngine;


public class MaterialAnimtion : MonoBehaviour
{
    [SerializeField]
    private bool autoAnim = false;
    [SerializeField]
    private float autoSpeed = 0.01f;
    [SerializeField]
    private bool xAnim = false;

    protected bool bEnableAnim = false;
    protected bool bEnableAotuUpdate = false;
    protected Material mMat = null;
    protected Vector2 mOffset = Vector2.zero;


    public void EnableAnim(bool Enable, Vector2 Offset)
    {
        this.bEnableAnim = Enable;
        this.mOffset = Offset;
    }

    public void EnableAotuUpdate(bool Enable)
    {
        this.bEnableAotuUpdate = Enable;
    }

    public void SetMatName(string MatNameLower)
    {
        Material[] materials = base.GetComponent<Renderer>().materials;
        if (materials.Length > 0)
        {
            // The loop does not stop at a match, so the last material whose lower-case name
            // contains the text is used, with its offset reset to zero; a renderer with no
            // materials removes this component.
            for (int i = 0; i < materials.Length; i++)
            {
                if (materials[i].name.ToLower().Contains(MatNameLower))
                {
                    this.mMat = materials[i];
                    this.mMat.SetTextureOffset("_MainTex", Vector2.zero);
                }
            }
        }
        else
        {
            UnityEngine.Object.Destroy(this);
        }
    }

    public void Update()
    {
        if (this.autoAnim)
        {
            if (this.mMat == null)
            {
                // Falls back to a SkinnedMeshRenderer when there is no MeshRenderer.
                Renderer renderer = base.GetComponent<MeshRenderer>();
                if (renderer == null)
                {
                    renderer = base.GetComponent<SkinnedMeshRenderer>();
                }
                this.SetMatName(renderer.material.name.ToLower());
            }
            if (this.xAnim)
            {
                this.EnableAnim(true, new Vector2(this.autoSpeed, 0f));
            }
            else
            {
                this.EnableAnim(true, new Vector2(0f, this.autoSpeed));
            }
        }
        if (this.mMat != null && this.bEnableAnim)
        {
            Vector2 textureOffset = this.mMat.GetTextureOffset("_MainTex");
            // Offsets accumulate: with autoSpeed 0.01 on x, 100 frames shift the texture by 1.0.
            this.mMat.SetTextureOffset("_MainTex", textureOffset + this.mOffset);
        }
        // Without auto update the flag drops after one frame, so a single EnableAnim call moves
        // the texture once; autoAnim turns it back on every frame.
        if (!this.bEnableAotuUpdate)
        {
            this.bEnableAnim = false;
        }
    }
}
