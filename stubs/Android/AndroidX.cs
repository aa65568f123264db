// Stand-in for the AndroidX libraries (AppCompat, Fragment, RecyclerView, DrawerLayout) that the app binds.
using Android.Content;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;

namespace AndroidX.AppCompat.App
{
    /// <summary>
    /// Empty: no fragment is popped, unlike AndroidX, which pops the top entry of the back stack.
    /// </summary>
    public class AppCompatActivity : Android.App.Activity
    {
        public ActionBar SupportActionBar { get; private set; }

        public FragmentManager SupportFragmentManager { get; } = new FragmentManager();

        public void SetSupportActionBar(Toolbar toolbar) => SupportActionBar = new ActionBar(toolbar);
    }

    public class ActionBar
    {
        readonly Toolbar toolbar;

        internal ActionBar(Toolbar toolbar) { this.toolbar = toolbar; }

        public string Title { get => toolbar.Title; set => toolbar.Title = value; }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { }

        public void SetHomeButtonEnabled(bool enabled) { }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }

        public string Title { get; set; }
    }
}

namespace AndroidX.Fragment.App
{
    public class FragmentManager
    {
        public void PopBackStack() { }
    }
}

namespace AndroidX.DrawerLayout.Widget
{
    public class DrawerLayout { }
}

namespace AndroidX.RecyclerView.Widget
{
    public class RecyclerView : ViewGroup
    {
        public RecyclerView(Context context) : base(context) { }

        public void SetLayoutManager(LayoutManager layout) { }

        /// <summary>
        /// Every item gets its own view, created and bound at once, where RecyclerView creates
        /// views only for the rows on screen and reuses them.
        /// </summary>
        public void SetAdapter(Adapter adapter)
        {
            Views.Clear();
            for (int position = 0; position < adapter.ItemCount; position++)
            {
                var holder = adapter.OnCreateViewHolder(this, 0);
                holder.LayoutPosition = position;
                adapter.OnBindViewHolder(holder, position);
                Views.Add(holder.ItemView);
            }
        }

        public int GetChildAdapterPosition(View child) => Views.IndexOf(child);

        public abstract class Adapter : Java.Lang.Object
        {
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public abstract int ItemCount { get; }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView; }

            public View ItemView { get; }

            public int LayoutPosition { get; internal set; }
        }

        public abstract class LayoutManager : Java.Lang.Object { }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;

        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { }
    }
}
