/*
 * Round-trips a small settings class through the ToJson and FromJson string extensions.
 */
using ALTEVEL.classes;
using Xunit;

namespace AESwipeGalleryWebPart.Tests
{
    public class JsonTests
    {
        public class Gallery
        {
            public string ListName { get; set; }
            public int SwipeWidth { get; set; }
            public bool EnableSlideShow { get; set; }
        }

        [Fact]
        public void ToJsonAndFromJsonGiveBackTheValues()
        {
            string json = new Gallery { ListName = "Holiday \"Photos\"", SwipeWidth = 640, EnableSlideShow = true }.ToJson();
            // Properties appear in declared order, the quote in the name is escaped, the number is
            // bare and the bool is lower-case.
            Assert.Equal("{\"ListName\":\"Holiday \\\"Photos\\\"\",\"SwipeWidth\":640,\"EnableSlideShow\":true}", json);

            // Parsing gives back every value, the escaped quote included.
            Gallery gallery = json.FromJson<Gallery>();
            Assert.Equal("Holiday \"Photos\"", gallery.ListName);
            Assert.Equal(640, gallery.SwipeWidth);
            Assert.True(gallery.EnableSlideShow);
        }
    }
}
