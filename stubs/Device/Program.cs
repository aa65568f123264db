// The phone: runs FunnyHubVids from its launcher activity, with the link in the first argument as the intent's Data.
using System;

Android.App.Device.Run(typeof(FunnyHubVids.MainActivity).Assembly, args.Length > 0 ? args[0] : null, Console.In, Console.Out);
