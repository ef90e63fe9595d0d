/*
 * Shows a scrollable, read-only list of one owner's posts, seven rows at a time. OnRefresh fills
 * each row with the message and a second line holding the name, location and time. The constructor
 * copies the posts into a list and treats a null array as empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace NewUI
{
	public class TimeLineUI : BaseUI
	{
		const int SHOW_COUNT = 7;

		readonly string ownerName;
		readonly List<Tweet> tweets;
		ScrollWindow timelineWindow;

		public TimeLineUI(string ownerName, Tweet[] tweets)
		{
			this.ownerName = ownerName;
			this.tweets = new List<Tweet>();
			if (tweets != null)
			{
				this.tweets.AddRange(tweets);
			}
		}

		protected override void OnCreate()
		{
			timelineWindow = AddWindow(
				ownerName + "のつぶやき",
				Window.Position.TOP_LEFT,
				new ScrollWindow(this, SHOW_COUNT, tweets.Count, OnRefresh)
			);

			timelineWindow.CreateContents("prefabs/NewUI/Contents/GameMainMenu/TimeLineContents");
			timelineWindow.CreateElements("prefabs/NewUI/Contents/SelectListItems/TweetSelect", true);
		}

		protected override void OnReturn()
		{
		}

		void OnRefresh(int index, GameObject elemObj)
		{
			// Rows past the last post have both texts blanked, so when there are zero posts every
			// visible row is empty.
			if (index >= tweets.Count)
			{
				var tweetText = elemObj.GetComponentInNamedChild<Text>("TweetText");
				tweetText.text = "";

				var optionText = elemObj.GetComponentInNamedChild<Text>("OptionText");
				optionText.text = "";

				return;
			}

			var tweet = tweets[index];
			{

				var tweetText = elemObj.GetComponentInNamedChild<Text>("TweetText");
				tweetText.text = tweet.Message;

			}
			{
				var optionText = elemObj.GetComponentInNamedChild<Text>("OptionText");
				// Name and location/time are joined by a full-width space.
				optionText.text = tweet.Name + "　" + tweet.LocationAndTime;
			}
		}

	}
}
