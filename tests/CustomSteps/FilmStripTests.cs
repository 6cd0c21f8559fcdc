/*
 * Loads, shifts and unloads frames on the film strip and checks the UserEvent actions and images
 * it reports. Each test subscribes a list to UserEvent before acting, then asserts on the last
 * event or the last event of a given action. Frames are told apart by the gray level written into
 * their first pixel, so a shown image is matched to the frame that was loaded.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using CustomSteps;
using VisionToolLibrary5;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The film strip as the main window drives it, with the action codes the window's
    /// ManageFSUpdates switches on: 0 buffer scrolled, 1 and 2 show the image, 5 strip empty.
    /// </summary>
    [Collection("WinForms")]
    public class FilmStripTests
    {
        /// <summary>
        /// Gives each frame an identity: pixel (0,0) gets gray level i, which is read back as R. i
        /// must stay within 0..255 for Color.FromArgb. The bitmap is disposed once it is saved, and
        /// the path is returned for loading.
        /// </summary>
        private static string WriteBmp(string folder, int i)
        {
            string path = Path.Combine(folder, "image" + i + ".bmp");
            using (Bitmap b = new Bitmap(64, 48))
            {
                b.SetPixel(0, 0, Color.FromArgb(i, i, i));
                b.Save(path, ImageFormat.Bmp);
            }
            return path;
        }

        [Fact]
        public void LoadsShiftsAndUnloadsFrames()
        {
            // A GUID names the folder, so runs do not share image files; the folder is deleted
            // recursively at the end.
            string folder = Path.Combine(Path.GetTempPath(), "filmstrip" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            FilmStripContainer2 container = new FilmStripContainer2();
            FilmStrip2 strip = container.FilmStrip;
            List<UserEventArgs> events = new List<UserEventArgs>();
            strip.UserEvent += (s, e) => events.Add(e);

            // After 13 loads, frame 13 (R = 13) is shown and the last action is BUFFER_CHANGED.
            // Backward is enabled and forward is not, so the strip sits on the newest frame.
            for (int i = 1; i <= 13; i++)
                strip.LoadImage(new Bitmap(WriteBmp(folder, i)));
            Assert.Equal((int)UserEventArgs.Events.BUFFER_CHANGED, events[events.Count - 1]._action);
            UserEventArgs shown = events.FindLast(e => e._action == (int)UserEventArgs.Events.SELECT || e._action == (int)UserEventArgs.Events.USER_SELECT);
            Assert.Equal(13, ((Bitmap)shown._value).GetPixel(0, 0).R);
            Assert.True(strip.ShiftBEnabled);
            Assert.False(strip.ShiftFEnabled);

            // The list is cleared so the Contains check below sees only events from the shifts.
            // With 13 frames loaded, the strip moves back 2 but refuses 1 more, and forward 2
            // returns it to the newest frame.
            events.Clear();
            Assert.True(strip.ShiftBackward(2));
            Assert.True(strip.ShiftFEnabled);
            Assert.False(strip.ShiftBackward(1));
            Assert.True(strip.ShiftForeward(2));
            Assert.False(strip.ShiftFEnabled);
            Assert.Contains(events, e => e._action == (int)UserEventArgs.Events.BUFFER_CHANGED);

            // One successful unload per loaded frame; after the 13th the strip is empty and EMPTY
            // is the last action.
            for (int i = 0; i < 13; i++)
                Assert.True(strip.UnloadImage());
            Assert.True(strip.IsEmpty);
            Assert.Equal((int)UserEventArgs.Events.EMPTY, events[events.Count - 1]._action);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void LiveOnAnEmptyStripKeepsTheEmptySlotImage()
        {
            FilmStrip2 strip = new FilmStrip2();
            // GetTempFileName creates the file, so the strip is given a path that exists; the file
            // is deleted after the check.
            strip.GarbagePath = Path.GetTempFileName();
            strip.LiveEnabled = true;
            strip.LoadImage(new Bitmap(64, 48));
            strip.LiveEnabled = false;

            // A fresh CustomPictureBox is checked, so the assertion reads the image new boxes get
            // and not the image of any one slot.
            Assert.Equal(50, new CustomPictureBox().BackgroundImage.Width);
            File.Delete(strip.GarbagePath);

            // Clearing and then unloading an already empty strip must also leave that 50-wide
            // image in place.
            strip.Clear();
            strip.UnloadImage();
            Assert.Equal(50, new CustomPictureBox().BackgroundImage.Width);
        }

        [Fact]
        public void ABufferSmallerThanTheStripShowsTheLoadedImage()
        {
            FilmStrip2 strip = new FilmStrip2();
            // A buffer of 5 is set before the first load; the SELECT event must still carry the
            // loaded image, identified by gray level 7.
            strip.BufferSize = 5;
            List<UserEventArgs> events = new List<UserEventArgs>();
            strip.UserEvent += (s, e) => events.Add(e);
            Bitmap image = new Bitmap(64, 48);
            image.SetPixel(0, 0, Color.FromArgb(7, 7, 7));
            strip.LoadImage(image);

            UserEventArgs shown = events.FindLast(e => e._action == (int)UserEventArgs.Events.SELECT);
            Assert.Equal(7, ((Bitmap)shown._value).GetPixel(0, 0).R);
        }
    }
}
