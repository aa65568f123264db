// Stand-in for Google Play services' ads identifier (Play services are not rebuilt): a UUID made once a run.
using System;
using Android.Content;

namespace Google.Ads.Identifier
{
    /// <summary>
    /// Unlike Play services, which throws on the main thread, this accepts calls from any thread.
    /// </summary>
    public static class AdvertisingIdClient
    {
        static readonly string id = Guid.NewGuid().ToString();

        public static Info GetAdvertisingIdInfo(Context context) => new Info(id);

        public class Info
        {
            internal Info(string id) { Id = id; }

            public string Id { get; }
        }
    }
}
