// Stand-in for the phone's Java side, reached through UnityPlayer.currentActivity. Its billing
// ("Buy") always answers unpaid: "BuyError" reaches AndroidCallback of the object named
// "Purchase" on the next frame. Its analytics ("statistical", "GameOver") print each event.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public void Call(string method, params object[] args)
		{
			Console.WriteLine((method == "Buy" ? "billing: " : "analytics: ") + method + " " + string.Join(" ", args));
			if (method == "Buy")
				Player.nextFrame.Add(() =>
				{
					GameObject purchase = GameObject.Find("Purchase");
					if (purchase)
						purchase.SendMessage("AndroidCallback", "BuyError");
				});
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		static readonly AndroidJavaObject currentActivity = new AndroidJavaObject();

		public AndroidJavaClass(string className)
		{
		}

		public T GetStatic<T>(string field)
		{
			return (T)(object)currentActivity;
		}
	}
}
