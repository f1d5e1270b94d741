/*
 * Keeps this object's child renderers in render order with a target's UIWidget draw calls. Each
 * fixed step it takes the highest draw-call queue under the target, adds the mType offset, and
 * writes the result to every renderer when it changes.
 */
using UnityEngine;

/// <summary>
/// 渲染队列（画primitive的材质）跟随目标变化
/// </summary>
[ExecuteInEditMode]
public class RenderQueueModifier : MonoBehaviour
{
	public enum RenderType
	{
		FRONT = 0, // 与目标相同
		BACK = -1, // 总在目标下面
	}
	
	public GameObject mTarget;
	public RenderType mType;
	
	private Renderer[] mRenderers;
	private int iLastQueue = 0;
	
	void Start()
	{
		mRenderers = GetComponentsInChildren<Renderer>();
	}
	
	void FixedUpdate()
	{
		if(mTarget == null)
			return;
		
		int iQueue = GetHightestRenderQueue();
		if(iQueue == 0)
			return;

		// Example: target queues 3000 and 3002 with BACK give 3001.
		iQueue += (int)mType;		
		if(iLastQueue != iQueue)
		{
			iLastQueue = iQueue;
			foreach(Renderer ren in mRenderers)
				ren.material.renderQueue = iLastQueue;
		}
	}
	
	int GetHightestRenderQueue()
	{
		int iQueue = 0;
		UIWidget[] widgets = mTarget.GetComponentsInChildren<UIWidget>();
		foreach(UIWidget widget in widgets)
		{
			if(widget.drawCall != null)
			iQueue = Mathf.Max(iQueue, widget.drawCall.renderQueue);
		}
		return iQueue;
	}
}
