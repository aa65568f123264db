using System.Collections.Generic;

namespace FunnyHubVids
{
    public class FHVModels
    {
        
        public List<FHVDetails> Funny { get; set; }
        public List<FHVDetails> Sports { get; set; }
        public List<FHVDetails> Illusion { get; set; }
        public List<FHVDetails> HowWorks { get; set; }
    }

    public class FHVDetails
    {
        public int ID { get; set; }
        public string Content { get; set; }
        public string Thumbnail { get; set; }
        public string Thumbnail_Large { get; set; }
        public string Title { get; set; }
        public string isPremium { get; set; }
        public string Description { get; set; }
        public string Regdate { get; set; }
        public string PlayCount { get; set; }
        public string isFavorite { get; set; }
        public string avrate { get; set; }
        public string ownrate { get; set; }
        public string type { get; set; }
    }
}
