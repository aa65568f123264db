using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.BottomSheet;
using Google.Ads.Identifier;
using Java.IO;
using Java.Lang;
using Newtonsoft.Json;
using Square.Picasso;
using System;
using System.IO;
using Xamarin.Essentials;
using static Android.Content.PM.PackageManager;
using static Android.Views.View;
using AlertDialog = Android.App.AlertDialog;
using Math = Java.Lang.Math;
using AndroidX.DrawerLayout.Widget;
using Com.Adjust.Sdk;
using Android.Net;
using Android.Provider;
using Java.Util;
using Google.Android.Material.FloatingActionButton;
using Google.Android.Material.Navigation;

namespace FunnyHubVids
{
    [Activity(Label = "FHVActivity")]
    public class FHVActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        View mContentView;        
        AndroidX.RecyclerView.Widget.RecyclerView rFunny,rHIW,rSports,rillution;
       
        private FHVAdapter imgadp,imgadp1,imgadp2,imgadp3;
        
        Android.Runtime.JavaList <FHVDetails> Data,Data1,Data2,Data3;

        AndroidX.RecyclerView.Widget.RecyclerView.LayoutManager mLayoutManager;

        FHVModels imageList;
        int i;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_FHVActivity);
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
             SupportActionBar.SetDisplayHomeAsUpEnabled(false);
            SupportActionBar.SetHomeButtonEnabled(false);
            SupportActionBar.Title = "Funny Hub Vids";
            
            rFunny = FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.rFunny);
            GetFHVData("Funny");
            imgadp = new FHVAdapter(this, Data);

            mLayoutManager = new AndroidX.RecyclerView.Widget.LinearLayoutManager(this, AndroidX.RecyclerView.Widget.LinearLayoutManager.Horizontal, false);
            rFunny.SetLayoutManager(mLayoutManager);
            rFunny.SetAdapter(imgadp);
            imgadp.ItemClick += rFunny_itemclick;



            rSports = FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.rSports);
            GetFHVData("Sports");
            imgadp1 = new FHVAdapter(this, Data1);            

            mLayoutManager = new AndroidX.RecyclerView.Widget.LinearLayoutManager(this, AndroidX.RecyclerView.Widget.LinearLayoutManager.Horizontal, false);
            rSports.SetLayoutManager(mLayoutManager);
            rSports.SetAdapter(imgadp1);
            imgadp1.ItemClick += rSports_itemclick;


            rHIW = FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.rHIW);
            GetFHVData("How it Works");
            imgadp2 = new FHVAdapter(this, Data2);

            mLayoutManager = new AndroidX.RecyclerView.Widget.LinearLayoutManager(this, AndroidX.RecyclerView.Widget.LinearLayoutManager.Horizontal, false);
            rHIW.SetLayoutManager(mLayoutManager);
            rHIW.SetAdapter(imgadp2);
            imgadp2.ItemClick += rHIW_itemclick;

            rillution = FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.rIllution);
            GetFHVData("Illusion");
            imgadp3 = new FHVAdapter(this, Data3);

            mLayoutManager = new AndroidX.RecyclerView.Widget.LinearLayoutManager(this, AndroidX.RecyclerView.Widget.LinearLayoutManager.Horizontal, false);
            rillution.SetLayoutManager(mLayoutManager);
            rillution.SetAdapter(imgadp3);
            imgadp3.ItemClick += rillution_itemclick;

        }
        
        public override void OnBackPressed()
        {
            FinishAffinity();

        }

        private void rFunny_itemclick(object sender, int position)
        {
            FHVUtil.SaveFHVLink("Content", Data[position].Content);
            Intent intent = new Intent(this, typeof(FHVWebActivity));
            StartActivity(intent);
        }


        private void rSports_itemclick(object sender, int position)
        {
            FHVUtil.SaveFHVLink("Content", Data1[position].Content);
            Intent intent = new Intent(this, typeof(FHVWebActivity));
            StartActivity(intent);
        }


        private void rHIW_itemclick(object sender, int position)
        {
            FHVUtil.SaveFHVLink("Content", Data2[position].Content);
            Intent intent = new Intent(this, typeof(FHVWebActivity));
            StartActivity(intent);
        }


        private void rillution_itemclick(object sender, int position)
        {
            FHVUtil.SaveFHVLink("Content", Data3[position].Content);
            Intent intent = new Intent(this, typeof(FHVWebActivity));
            StartActivity(intent);
        }


        private void GetFHVData(string menu)
        {
            try
            {
                StreamReader sr = new StreamReader(Assets.Open("Fun.json"));
                string jsonString = sr.ReadToEnd();
                imageList = JsonConvert.DeserializeObject<FHVModels>(jsonString);

                AddFHVData(menu);


            }
            catch (System.Exception ex)
            {

            }

        }

        
        private void AddFHVData(string menu)
        {
            i = 0;
            Android.Runtime.JavaList<FHVDetails> FHVimage = new Android.Runtime.JavaList<FHVDetails>();
            if (menu == "Funny")
            {
                foreach (FHVDetails res in imageList.Funny)
                {
                    i++;

                    FHVDetails obj = new FHVDetails();
                    obj.ID = res.ID;
                    obj.Thumbnail_Large = res.Thumbnail_Large;
                    obj.Thumbnail = res.Thumbnail;
                    obj.Title = res.Title;
                    obj.Content = res.Content;

                    FHVimage.Add(obj);


                }
                Data = FHVimage;
            }
            else if (menu == "Sports")
            {
                foreach (FHVDetails res in imageList.Sports)
                {
                    i++;

                    FHVDetails obj = new FHVDetails();
                    obj.ID = res.ID;
                    obj.Thumbnail_Large = res.Thumbnail_Large;
                    obj.Thumbnail = res.Thumbnail;
                    obj.Title = res.Title;
                    obj.Content = res.Content;

                    FHVimage.Add(obj);


                }
                Data1 = FHVimage;
            }
            else if (menu == "How it Works")
            {
                foreach (FHVDetails res in imageList.HowWorks)
                {
                    i++;

                    FHVDetails obj = new FHVDetails();
                    obj.ID = res.ID;
                    obj.Thumbnail_Large = res.Thumbnail_Large;
                    obj.Thumbnail = res.Thumbnail;
                    obj.Title = res.Title;
                    obj.Content = res.Content;

                    FHVimage.Add(obj);


                }
                Data2 = FHVimage;
            }
            else if (menu == "Illusion")
            {
                foreach (FHVDetails res in imageList.Illusion)
                {
                    i++;

                    FHVDetails obj = new FHVDetails();
                    obj.ID = res.ID;
                    obj.Thumbnail_Large = res.Thumbnail_Large;
                    obj.Thumbnail = res.Thumbnail;
                    obj.Title = res.Title;
                    obj.Content = res.Content;

                    FHVimage.Add(obj);


                }
                Data3 = FHVimage;
            }


        }
        
        
    }
}
