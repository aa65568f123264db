// Stand-in for Square's Picasso image loader: the image view holds the URL it was given (no download, no renderer).
using Android.Content;
using Android.Widget;

namespace Square.Picasso
{
    public class Picasso
    {
        public static Picasso With(Context context) => new Picasso();

        public RequestCreator Load(string path) => new RequestCreator(path);
    }

    public class RequestCreator
    {
        readonly string path;

        internal RequestCreator(string path) { this.path = path; }

        public void Into(ImageView target) => target.Source = path;
    }
}
