using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.BottomSheet;
using Google.Ads.Identifier;
using Java.IO;
using Java.Lang;
using Newtonsoft.Json;
using Square.Picasso;
using Xamarin.Essentials;
using static Android.Content.PM.PackageManager;
using AlertDialog = Android.App.AlertDialog;

namespace FunnyHubVids
{
    public class FHVUtil
    {
        public static string GetFHVLink(string key)
        {
            Android.Content.ISharedPreferences FHVpref = Android.App.Application.Context.GetSharedPreferences("MyApp", FileCreationMode.Private);

            var value = FHVpref.GetString(key, null);
            if (value != null)
            {
                return value;
            }
            else
            {
                return "";
            }
            
        }

        public static void SaveFHVLink(string key, string val)
        {
            if (val != "")
            {
                DeleteFHVLink(key);
                Android.Content.ISharedPreferences FHVpref = Android.App.Application.Context.GetSharedPreferences("MyApp", FileCreationMode.Private);

                Android.Content.ISharedPreferencesEditor FHVprefEditor = FHVpref.Edit();

                FHVprefEditor.PutString(key, val);

                FHVprefEditor.Commit();
            }
           
        }

        public static void DeleteFHVLink(string key)
        {
            Android.Content.ISharedPreferences FHVpref = Android.App.Application.Context.GetSharedPreferences("MyApp", FileCreationMode.Private);
            Android.Content.ISharedPreferencesEditor FHVprefEditor = FHVpref.Edit();
            FHVprefEditor.Remove(key);
            FHVprefEditor.Commit();

        }
    }

    
}
