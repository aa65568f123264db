// Stand-in for Google's Material components library: the types that the app names.
namespace Google.Android.Material.BottomSheet
{
    public class BottomSheetDialog { }
}

namespace Google.Android.Material.FloatingActionButton
{
    public class FloatingActionButton { }
}

namespace Google.Android.Material.Navigation
{
    public class NavigationView { }
}
