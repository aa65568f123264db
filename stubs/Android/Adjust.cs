// Stand-in for the Adjust attribution SDK (its service is not rebuilt): ids made on this machine.
using System;
using System.Threading;
using Android.Content;
using Google.Ads.Identifier;

namespace Com.Adjust.Sdk
{
    public interface IOnDeviceIdsRead
    {
        void OnGoogleAdIdRead(string googleAdId);
    }

    public static class Adjust
    {
        /// <summary>
        /// Unlike Adjust, whose adid stays null until attribution arrives, this is never null: a
        /// new id each run.
        /// </summary>
        public static string Adid { get; } = Guid.NewGuid().ToString("N");

        public static void AppWillOpenUrl(Android.Net.Uri url, Context context) { }

        public static void GetGoogleAdId(Context context, IOnDeviceIdsRead onDeviceIdRead)
        {
            var id = AdvertisingIdClient.GetAdvertisingIdInfo(context).Id;
            SynchronizationContext.Current.Post(_ => onDeviceIdRead.OnGoogleAdIdRead(id), null);
        }
    }
}
