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

	private FeedData curretFeedData;
	private Queue<FeedData> feedQueue = new Queue<FeedData>();

	protected void Awake()
	{
		blackScreenComp.gameObject.SetActive(false);
		loadingComp.gameObject.SetActive(true);
	}

	public void ClearUIRoot()
	{
		uiRoot.gameObject.GetAllChildrenWithoutMyself().ForEach(obj =>
		{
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

	public void FeedIn(Action feedEndCallback)
	{
		feedQueue.Enqueue(new FeedData(FeedType.IN, feedEndCallback));
	}

	public void FeedOut(Action feedEndCallback)
	{
		feedQueue.Enqueue(new FeedData(FeedType.OUT, feedEndCallback));
	}

	protected void Update()
	{
		if(feedQueue.Count > 0 && curretFeedData == null)
		{
			LoadingComponent.Instance.BeginLoad(LoadType.FEED);
			blackScreenComp.gameObject.SetActive(true);
			curretFeedData = feedQueue.Dequeue();
		}
		if(curretFeedData != null)
		{
			if(curretFeedData.Type == FeedType.IN)
			{
				if(blackScreenComp.Hide(1.5f))
				{
					EndFeed();
				}
			}
			else if(curretFeedData.Type == FeedType.OUT)
			{
				if(blackScreenComp.Show(1.5f))
				{
					EndFeed();
				}
			}
		}
	}

	private void EndFeed()
	{
		curretFeedData.EndCallback();
		curretFeedData = null;
		LoadingComponent.Instance.EndLoad(LoadType.FEED);
	}

	public void AddUI(Transform uiTransform)
	{
		uiTransform.SetParent(uiRoot, false);
	}
	
	private enum FeedType
	{
		NONE,
		IN,
		OUT,
	}

	private class FeedData
	{
		public FeedType Type { get; private set; }
		public Action EndCallback { get; private set; }

		public FeedData(FeedType type, Action endCallback)
		{
			Type = type;
			EndCallback = endCallback;
		}
	}
}
