// Stand-ins for the outside services the menu calls: the Appodeal ad service, Facebook's app events,
// Unity IAP's billing and the Android notifications plug-in. None of them is rebuilt: each one
// prints what it is asked to do, and the billing answers unpaid.
using System;
using System.Collections.Generic;

namespace AppodealAds.Unity.Api {
	public static class Appodeal {
		public const int INTERSTITIAL = 3;
		public const int REWARDED_VIDEO = 128;

		// The ad types initialize was given; an ad of each is ready.
		public static int initializedTypes;

		public static void disableLocationPermissionCheck () {
		}

		public static void initialize (string appKey, int adTypes) {
			initializedTypes |= adTypes;
		}

		public static bool isLoaded (int adTypes) {
			return (initializedTypes & adTypes) == adTypes;
		}

		public static void trackInAppPurchase (double amount, string currency) {
			Console.WriteLine ("purchase tracked: " + amount + " " + currency);
		}
	}
}

namespace AppodealAds.Unity.Common {
}

namespace Facebook.Unity {
	public static class FB {
		public static void LogAppEvent (string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null) {
			Console.WriteLine ("event: " + logEvent + (valueToSum == null ? "" : " " + valueToSum));
		}
	}
}

namespace UnityEngine.Purchasing {
	public class Product {
	}

	public enum PurchaseFailureReason {
		PurchasingUnavailable,
		ExistingPurchasePending,
		ProductUnavailable,
		SignatureInvalid,
		UserCancelled,
		PaymentDeclined,
		DuplicateTransaction,
		Unknown,
	}

	public class IAPButton {
		// The store holds no purchase: every product answers "2", not subscribed.
		public static string[] subscribe (string productId) {
			return new[] { "2", "False", "False" };
		}
	}
}

namespace Assets.SimpleAndroidNotifications {
	public enum NotificationIcon {
		Star,
	}

	public static class NotificationManager {
		public static void SendWithAppIcon (TimeSpan delay, string title, string message, UnityEngine.Color smallIconColor, NotificationIcon smallIcon, bool executeMode) {
			Console.WriteLine ("notification in " + delay.TotalHours + " h: " + title + " - " + message);
		}
	}
}
