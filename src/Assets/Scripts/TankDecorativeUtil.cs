/*
 * Applies a coating and decal choice to a tank object by choosing a shader by name, putting it on
 * the body and head materials, and then filling their coating and decal texture slots from
 * PoolManager. The tankBody, tankHead and tankTrack lookups find named child objects under the
 * tank. The material helpers copy the renderer's shared materials back onto the renderer before
 * they read a material from it. Special coatings skip the shader's coating slot and go to the
 * tank's TankMaterialController instead.
 */
using UnityEngine;

public class TankDecorativeUtil
{
	public static void SetCoatingAndDecal(GameObject tank, int coating, int decal)
	{
		if(tank == null)
		{
			return;
		}

        // A null coat (an unknown type) and a special coat are handled the same way for the
        // shader: both set tankShaderCoating to 0.
        Coat coat = CoatManager.instance.GetCoatByType(coating);
        bool isSpecial = false;
        if(coat != null)
        {
            isSpecial = coat.IsSpecial();
        }

		int tankShaderCoating = coating;
		if (coat == null || isSpecial)
		{
			tankShaderCoating = 0;
		}

		// Example: for a special coat 5 with decal 2, the shader is the one for coating 0 and
		// decal 2, and coat 5 reaches the tank only through tmc.SetSpecialTexture.
		string tankShaderName = GameUtil.GetTankShaderName(tankShaderCoating, decal);
		Shader shader = Shader.Find(tankShaderName);
		// The body and head get the same shader. Each tankBodyMaterial or tankHeadMaterial call
		// below repeats the child search and the material reset.
		tankBodyMaterial(tank).shader = shader;
		tankHeadMaterial(tank).shader = shader;

		// tmc is dereferenced on both sides of the isSpecial branch, so the tank needs a
		// TankMaterialController.
		TankMaterialController tmc = tank.GetComponent<TankMaterialController>();

		// A positive tankShaderCoating means the coat exists and isn't special, so the coating
		// texture is fetched from the pool by its id.
		if(tankShaderCoating > 0)
		{
			tmc.ResetSpecialTexture();
			tankBodyMaterial(tank).SetTexture("_CoatingTex", PoolManager.Instance.GetCoating(coating));
			tankHeadMaterial(tank).SetTexture("_CoatingTex", PoolManager.Instance.GetCoating(coating));
		}

        if (isSpecial)
        {
            tmc.SetSpecialTexture(coating);
        }
        else
        {
            tmc.ResetSpecialTexture();
        }

		// With a decal of 0 or less, _DecalTex keeps whatever it held before, but the decal value
		// is still part of the shader name.
		if(decal > 0)
		{
			tankBodyMaterial(tank).SetTexture("_DecalTex", PoolManager.Instance.GetDecal(decal));
			tankHeadMaterial(tank).SetTexture("_DecalTex", PoolManager.Instance.GetDecal(decal));
		}
    }
	
	/// <summary>
	/// Returns null when no child named GameUtil.TANK_BODY is found.
	/// </summary>
	public static Transform tankBody(GameObject tank)
	{
		Transform transform = null;
		if(transform == null)
		{
            GameObject go = GameUtil.FindSubGameObject(tank, GameUtil.TANK_BODY);
            if (go == null)
            {
                return null;
            }
			transform = go.transform;
		}
		return transform;
	}
	
	public static Transform tankHead(GameObject tank)
	{
		Transform transform = null;
		if(transform == null)
		{
			transform = GameUtil.FindSubGameObject(tank, GameUtil.TANK_HEAD).transform;
		}
		return transform;
	}
	
	public static Transform tankTrack(GameObject tank)
	{
		Transform transform = null;
		if(transform == null)
		{
			transform = GameUtil.FindSubGameObject(tank, GameUtil.TANK_TRACK).transform;
		}
		return transform;
	}

	/// <summary>
	/// Returns the last material whose name contains "cheshen", because the loop doesn't break. If
	/// none matches, it falls back to renderer.material.
	/// </summary>
	static private Material tankBodyMaterial(GameObject tank)
    {
		Material material = null;
        if(material == null)
        {
            MeshRenderer renderer = tankBody(tank).GetComponent<MeshRenderer>();
			renderer.materials = renderer.sharedMaterials;
			renderer.material = renderer.sharedMaterial;
            if (renderer.materials.Length > 0)
            {
                for (int i = 0; i < renderer.materials.Length; i++)
                {
                    Material mt = renderer.materials[i] as Material;
                    if (mt.name.Contains("cheshen"))
                    {
                        material = mt;
                    }
                }
            }

            if (material == null)
            {
                material = renderer.material;
            }
        }
        return material;
    }
	
	/// <summary>
	/// Unlike the body, the head and track take the renderer's first material after the same reset,
	/// with no name filter.
	/// </summary>
	static private Material tankHeadMaterial(GameObject tank)
	{
		Material material = null;
		if(material == null)
		{
			MeshRenderer renderer = tankHead(tank).GetComponent<MeshRenderer>();
			renderer.materials = renderer.sharedMaterials;
			renderer.material = renderer.sharedMaterial;
			material = renderer.material;
		}
		return material;
	}
	
	static private Material tankTrackMaterial(GameObject tank)
	{
		Material material = null;
		if(material == null)
		{
			MeshRenderer renderer = tankTrack(tank).GetComponent<MeshRenderer>();
			renderer.materials = renderer.sharedMaterials;
			renderer.material = renderer.sharedMaterial;
			material = renderer.material;
		}
		return material;
	}
	
}
