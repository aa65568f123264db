using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Math = Java.Lang.Math;
using Android.Util;
using Square.Picasso;
using AndroidX.DrawerLayout.Widget;

namespace FunnyHubVids
{
    class FHVAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        Context context;

        string[] griviewstring;
        int[] gridviewimages;

        Android.Runtime.JavaList<FHVDetails> Data;

        LayoutInflater inflater;

        AndroidX.RecyclerView.Widget.RecyclerView recyclerView;

        Activity activity;

        public FHVAdapter(Context context, Android.Runtime.JavaList<FHVDetails> Data)
        {
            this.context = context;
            this.Data = Data;
        }

        public event EventHandler<int> ItemClick;

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView =
                LayoutInflater
                .From(parent.Context)
                .Inflate(Resource.Layout.FHVAdapter, parent, false);

            var vh = new FHVAdapterViewHolder(itemView, OnClick);
            return vh;
        }

        void ItemView_Click(object sender, EventArgs e)
        {
            int pos = recyclerView.GetChildAdapterPosition((View)sender);
            FHVDetails obj = Data[pos];



            Intent mainIntent = new Intent(activity, typeof(FHVWebActivity));
            context.StartActivity(mainIntent);
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            FHVAdapterViewHolder vh = holder as FHVAdapterViewHolder;

            vh.NameTxt.Text = Data[position].Title;           
            Picasso.With(context).Load(Data[position].Thumbnail).Into(vh.img);

        }

        public override int ItemCount
        {
            get { return Data.Size(); }
        }

        void OnClick(int position)
        {
            if (ItemClick != null)
                ItemClick(this, position);
        }
    }

    class FHVAdapterViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
    {
        public TextView NameTxt;
        public ImageView img;
        public FHVAdapterViewHolder(View itemview, Action<int> listener) : base(itemview)
        {
            img = itemview.FindViewById<ImageView>(Resource.Id.cardImage);
            NameTxt = itemview.FindViewById<TextView>(Resource.Id.cardText);
          

            itemview.Click += (sender, e) => listener(LayoutPosition);

        }
    }
}
