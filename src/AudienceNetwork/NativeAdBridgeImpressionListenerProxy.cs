using UnityEngine;

namespace AudienceNetwork
{
	internal class NativeAdBridgeImpressionListenerProxy : AndroidJavaProxy {

		private NativeAd nativeAd;

		private AndroidJavaObject bridgedNativeAd;

		/// <summary>
		/// Implements the Java ImpressionListener interface named here; Java calls
		/// onLoggingImpression by name, so it must keep that exact spelling.
		/// </summary>
		public NativeAdBridgeImpressionListenerProxy(NativeAd nativeAd, AndroidJavaObject bridgedNativeAd) : base("com.facebook.ads.ImpressionListener") {
			this.nativeAd = nativeAd;
			this.bridgedNativeAd = bridgedNativeAd;
		}

		void onLoggingImpression(AndroidJavaObject ad) {
			nativeAd.executeOnMainThread(() => {
				// this callback happens on a secondary thread, so we need to move execution
				// to the main thread or else Unity crashes
				if (nativeAd.NativeAdWillLogImpression != null) {
					nativeAd.NativeAdWillLogImpression();
				}
			});
		}
	}
}
