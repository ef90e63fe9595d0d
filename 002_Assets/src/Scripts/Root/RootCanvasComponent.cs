/*
 * Holds the root UI canvas: a parent for screen UI, a background image, and a queue of fade-in and
 * fade-out requests played one at a time. FadeIn and FadeOut only enqueue; Update starts the next
 * queued fade when none is running and steps the black screen each frame, and EndFade runs the
 * callback and frees the slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RootCanvasComponent : MonoBehaviour
{
	[SerializeField]
	private Transform uiRoot;

	[SerializeField]
	private Image backGroundImage;

	[SerializeField]
	private LoadingComponent loadingComp;

	[SerializeField]
	private BlackScreenComponent blackScreenComp;

	private FadeData currentFadeData;
	private Queue<FadeData> fadeQueue = new Queue<FadeData>();

	protected void Awake()
	{
		blackScreenComp.gameObject.SetActive(false);
		loadingComp.gameObject.SetActive(true);
	}

	public void ClearUIRoot()
	{
		uiRoot.gameObject.GetAllChildrenWithoutMyself().ForEach(obj =>
		{
			// The set holds grandchildren too, and destroying a parent also destroys its children,
			// so later entries already compare equal to null and are skipped; tagged objects are
			// kept.
			if(obj != null && obj.tag != "DEFAULT_ROOT_CANVAS_CHILD")
			{
				UnityEngine.Object.DestroyImmediate(obj);
			}
		});
	}

	public void SetBackGroundImage(Sprite sprite)
	{
		backGroundImage.enabled = true;
		backGroundImage.sprite = sprite;
	}

	public void ClearBackGroundImage()
	{
		backGroundImage.sprite = null;
		backGroundImage.enabled = false;
	}

	public void FadeIn(Action fadeEndCallback)
	{
		fadeQueue.Enqueue(new FadeData(FadeType.IN, fadeEndCallback));
	}

	public void FadeOut(Action fadeEndCallback)
	{
		fadeQueue.Enqueue(new FadeData(FadeType.OUT, fadeEndCallback));
	}

	protected void Update()
	{
		if(fadeQueue.Count > 0 && currentFadeData == null)
		{
			// A FEED load is held for the whole fade and ended in EndFade.
			LoadingComponent.Instance.BeginLoad(LoadType.FEED);
			blackScreenComp.gameObject.SetActive(true);
			currentFadeData = fadeQueue.Dequeue();
		}
		if(currentFadeData != null)
		{
			if(currentFadeData.Type == FadeType.IN)
			{
				if(blackScreenComp.Hide(1.5f))
				{
					EndFade();
				}
			}
			else if(currentFadeData.Type == FadeType.OUT)
			{
				if(blackScreenComp.Show(1.5f))
				{
					EndFade();
				}
			}
		}
	}

	private void EndFade()
	{
		// The callback runs before the slot is cleared, so a fade it enqueues starts on the next
		// frame.
		currentFadeData.EndCallback();
		currentFadeData = null;
		LoadingComponent.Instance.EndLoad(LoadType.FEED);
	}

	public void AddUI(Transform uiTransform)
	{
		// Passing false keeps the UI's local layout instead of preserving its world position.
		uiTransform.SetParent(uiRoot, false);
	}
	
	private enum FadeType
	{
		NONE,
		IN,
		OUT,
	}

	private class FadeData
	{
		public FadeType Type { get; private set; }
		public Action EndCallback { get; private set; }

		public FadeData(FadeType type, Action endCallback)
		{
			Type = type;
			EndCallback = endCallback;
		}
	}
}
