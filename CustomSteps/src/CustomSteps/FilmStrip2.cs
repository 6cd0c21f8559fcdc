/*
 * Shows a vertical strip of 11 thumbnail boxes over a circular buffer of images (19 slots by
 * default) and lets the user pick one. LoadImage stores each new image, ShiftForeward and
 * ShiftBackward move the view, and UnloadImage removes the image in the selected box. Each of
 * these ends in ShiftBuffer, which maps box i to slot (offset + i) modulo the buffer size, labels
 * it, recomputes the shift flags and raises events. Every empty slot holds one shared placeholder
 * image, and emptiness is tested by comparing against that exact reference. In live mode the slot
 * after the newest image is kept empty, and the image it held is written to GarbagePath as a BMP
 * so it can be restored when live mode ends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.IO;
using System.Drawing.Drawing2D;
using VisionToolLibrary5;
using VisionToolLibrary5.Utils;

namespace CustomSteps
  {
  public class FilmStrip2 : UserControl
    {
    /// <summary>
    /// _imageOffset is the slot shown in box 0, at the bottom. _selectedImageIndex is the next slot
    /// LoadImage writes. _selectedPictureBoxIndex is the framed box, where 10 is the top.
    /// _hoveredBox is the hovered box, or -1.
    /// </summary>
    private int _imageBufferSize = 19, _pictureArraySize = 11,_imageOffset=-11, _imageCounter = 0, _nextImageIndex = 0,_hoveredBox=-1;
    /// <summary>
    /// Circular image store, one image per slot. Only images other than the placeholder are ever
    /// disposed from here.
    /// </summary>
    private Image[] _imageBuffer;
    /// <summary>
    /// The placeholder image, taken from the bottom box in the constructor. Every empty slot and
    /// blank box shares this one reference.
    /// </summary>
    private Image _backgroundImage;
    /// <summary>
    /// Index 0 is customPictureBox1, in the bottom row of the table, and index 10 is
    /// customPictureBox11, in the top row.
    /// </summary>
    private CustomPictureBox[] _pictureArray;
    /// <summary>
    /// The two shift flags are written only by ShiftBuffer and gate the shift methods.
    /// _selectEnabled gates hovering, and _selectedEnabled gates the red frame.
    /// </summary>
    private bool _shiftFEnabled = false, _shiftBEnabled = false,_live = false,_selectEnabled=true,_selectedEnabled = true ;
    /// <summary>
    /// While _oscurated is set, non-selected boxes are dimmed and hover, click selection and both
    /// frames are suppressed. _running blocks click selection.
    /// </summary>
    private bool _oscurated = false, _isEmpty = true, _running = false;
    /// <summary>
    /// The image most recently evicted from the buffer in live mode.
    /// </summary>
    private Image _disposedImage = null;
    /// <summary>
    /// Target file for evicted images; every save writes to this same file, so it holds only the
    /// latest one.
    /// </summary>
    private String _disposedImageFile = "";
    /// <summary>
    /// Set once an evicted image has been written; ending live mode then reads it back. Clear and
    /// Reset reset it.
    /// </summary>
    private bool _disposedImageSaved = false;
    private int _selectedImageIndex;
    private int _selectedPictureBoxIndex;

    /// <summary>
    /// The slot shown in the selected box, kept by ShiftBuffer and FindUnloadableImage, and -1
    /// after Clear.
    /// </summary>
    private int _unloadableImage = -1;
    private int _refImageIndex = -1;

    ///live
    private int originalImageOffset = 0;
    /// <summary>
    /// Write slot and view offset saved on each non-live load and unload, on Clear and when live
    /// mode stops. Shifts do not update them, so starting live mode returns the view to that
    /// position.
    /// </summary>
    private int originalImageIndex = 0;

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private CustomPictureBox customPictureBox11;
    private CustomPictureBox customPictureBox10;
    private CustomPictureBox customPictureBox9;
    private CustomPictureBox customPictureBox8;
    private CustomPictureBox customPictureBox7;
    private CustomPictureBox customPictureBox6;
    private CustomPictureBox customPictureBox5;
    private CustomPictureBox customPictureBox4;
    private CustomPictureBox customPictureBox3;
    private CustomPictureBox customPictureBox2;
    private CustomPictureBox customPictureBox1;

    public delegate void UserEventHandler(Object sender, UserEventArgs se);
    /// <summary>
    /// Carries every notification: SELECT, USER_SELECT, EMPTY, BUFFER_CHANGED and
    /// BUFFER_SIZE_CHANGED.
    /// </summary>
    public event UserEventHandler UserEvent;

    public FilmStrip2()
      {
      InitializeComponent();
      _backgroundImage = this.customPictureBox1.BackgroundImage;

      _pictureArray = new CustomPictureBox[_pictureArraySize];
      // TabIndex is overwritten with the array position because the mouse handlers use TabIndex as
      // the box index. The designer's values, 10 to 20, would index past the array.
      _pictureArray[0] = this.customPictureBox1; _pictureArray[0].TabIndex = 0;
      _pictureArray[1] = this.customPictureBox2; _pictureArray[1].TabIndex = 1;
      _pictureArray[2] = this.customPictureBox3; _pictureArray[2].TabIndex = 2;
      _pictureArray[3] = this.customPictureBox4; _pictureArray[3].TabIndex = 3;
      _pictureArray[4] = this.customPictureBox5; _pictureArray[4].TabIndex = 4;
      _pictureArray[5] = this.customPictureBox6; _pictureArray[5].TabIndex = 5;
      _pictureArray[6] = this.customPictureBox7; _pictureArray[6].TabIndex = 6;
      _pictureArray[7] = this.customPictureBox8; _pictureArray[7].TabIndex = 7;
      _pictureArray[8] = this.customPictureBox9; _pictureArray[8].TabIndex = 8;
      _pictureArray[9] = this.customPictureBox10; _pictureArray[9].TabIndex = 9;
      _pictureArray[10] = this.customPictureBox11; _pictureArray[10].TabIndex = 10;

      for (int i = 0; i < _pictureArraySize; i++)
        {
        _pictureArray[i].BackgroundImage = _backgroundImage;
        _pictureArray[i].BackgroundImageLayout = ImageLayout.Stretch;
        _pictureArray[i].MouseDown += new MouseEventHandler(FilmStrip2_MouseDown);
        _pictureArray[i].MouseEnter += new EventHandler(FilmStrip2_MouseEnter);
        _pictureArray[i].MouseLeave += new EventHandler(FilmStrip2_MouseLeave);
        }
      _imageBuffer = new Image[_imageBufferSize];
      // Every slot starts as the placeholder, so no slot is null.
      for (int i = 0; i < _imageBufferSize; i++) _imageBuffer[i] = _backgroundImage;
      this.Paint += new PaintEventHandler(FilmStrip2_Paint);
      _selectedImageIndex = 0;
      _selectedPictureBoxIndex = _pictureArraySize - 1;
      // Sets the offset to 19 - 11 = 8, so boxes 0..10 show the empty slots 8..18. The first load
      // writes slot 0 and raises the offset to 9, so the top box shows slot 19 % 19 = 0, the new
      // image.
      _imageOffset = _imageBufferSize - _pictureArraySize;
      }

    #region properties
    /// <summary>
    /// Setting this allocates an all-null array. Clear then fills it with the placeholder and sets
    /// the offset to the new size minus 11, which is negative below 11. Clear raises its own events
    /// before BUFFER_SIZE_CHANGED.
    /// </summary>
    public int BufferSize
      {
      get
        { return _imageBufferSize; }
      set
        {
        _imageBufferSize = value;
        _imageBuffer = new Image[_imageBufferSize];
        Clear();
        ActivateUserEvent(new UserEventArgs((int)UserEventArgs.EventSource.FILMSTRIP, (int)UserEventArgs.Events.BUFFER_SIZE_CHANGED, null));
        }
      }

    /// <summary>
    /// A copy of the write slot, taken at the end of LoadImage and Clear. Shifts and UnloadImage
    /// move the write slot but do not update this copy.
    /// </summary>
    public int NextImageIndex
      {
      get
        {
        return _nextImageIndex;
        }
      }

    /// <summary>
    /// Returns the live write slot, which LoadImage, UnloadImage, the shifts and live-mode changes
    /// all move.
    /// </summary>
    public int SelectedImageIndex
      {
      get
        {
        return _selectedImageIndex;
        }
      }
    #endregion properties


    #region custom events
    private void FilmStrip2_Paint(object sender, PaintEventArgs e)
      {
      try
        {
        // The red frame is drawn 5 px wide around the selected box, enlarged by 3 px, but only if
        // that box shows a real image.
        if (!_oscurated && _selectedEnabled && _pictureArray[_selectedPictureBoxIndex].BackgroundImage != _backgroundImage)
          {
          Rectangle selectRectangle = new Rectangle(_pictureArray[_selectedPictureBoxIndex].Left - 3, _pictureArray[_selectedPictureBoxIndex].Top - 2,
              _pictureArray[_selectedPictureBoxIndex].Width + 3, _pictureArray[_selectedPictureBoxIndex].Height + 3);
          e.Graphics.DrawRectangle(new Pen(Color.Red, 5), selectRectangle);
          }
        // The orange hover frame is drawn only for a box that differs from the selected one and is
        // not blank.
        if (!_oscurated && _hoveredBox != -1 && _hoveredBox != _selectedPictureBoxIndex && _pictureArray[_hoveredBox].BackgroundImage != _backgroundImage)
          {
          Rectangle selectRectangleNear = new Rectangle(_pictureArray[_hoveredBox].Left - 3, _pictureArray[_hoveredBox].Top - 2,
              _pictureArray[_hoveredBox].Width + 3, _pictureArray[_hoveredBox].Height + 3);
          e.Graphics.DrawRectangle(new Pen(Color.Orange, 5), selectRectangleNear);
          }
        }
      catch (Exception err)
        {
        VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(err);
        }
      }

    private void FilmStrip2_MouseEnter(object sender, EventArgs e)
      {
      try
        {
        // TabIndex equals the array position because of the constructor, so it indexes
        // _pictureArray directly.
        _hoveredBox = (sender as PictureBox).TabIndex;
        if (!_oscurated)
          {
          // A box only counts as hovered if it differs from the selected box, is not empty, and
          // selection is enabled. Otherwise _hoveredBox returns to -1 so a click does nothing.
          if (_hoveredBox != _selectedPictureBoxIndex && _pictureArray[_hoveredBox].BackgroundImage != _backgroundImage && _selectEnabled)
            (sender as PictureBox).Cursor = Cursors.Hand;
          else
            {
            (sender as PictureBox).Cursor = Cursors.Default;
            _hoveredBox = -1;
            }

          // Repaints so the orange frame appears or disappears.
          this.Invalidate(); //redraw the surface
          }
        }
      catch (Exception err)
        {
        VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(err);
        }
      }

    private void FilmStrip2_MouseLeave(object sender, EventArgs e)
      {
      try
        {
        (sender as PictureBox).Cursor = Cursors.Default;
        // Clearing the hover here keeps a click that lands after leaving the box from selecting
        // it.
        _hoveredBox = -1;
        this.Invalidate();
        }
      catch (Exception err)
        {
        VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(err);
        }
      }

    private void FilmStrip2_MouseDown(object sender, MouseEventArgs e)
      {
      try
        {
        // Only a box that passed the MouseEnter checks can be selected, and clicks are ignored
        // while obscured or while RUNNING is set.
        if (_hoveredBox != -1 && !_oscurated && !_running)
          {
          _selectedPictureBoxIndex = _hoveredBox;
          _hoveredBox = -1;
          FindUnloadableImage();
          this.Invalidate();
          // The image is cloned, so the listener owns its own copy.
          ActivateUserEvent(new UserEventArgs((int)UserEventArgs.EventSource.FILMSTRIP, (int)UserEventArgs.Events.USER_SELECT, _pictureArray[_selectedPictureBoxIndex].BackgroundImage.Clone() as Image));
          }
        }
      catch (Exception err)
        {
        VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(err);
        }
      }

    /// <summary>
    /// Uses the same box-to-slot mapping as ShiftBuffer without redrawing. For example, with offset
    /// 17, size 19 and selected box 5, the slot is (17 + 5) % 19 = 3. With a negative offset, if
    /// the selected box is in the blank part, the previous value is kept.
    /// </summary>
    private void FindUnloadableImage()
      {
      try
      {
      if (_imageOffset >= 0)
        {
        for (int i = _imageOffset, j = 0; j < _pictureArraySize; i++, j++)
          {
          if (i >= _imageBufferSize) { if (j == _selectedPictureBoxIndex) _unloadableImage = (i) % _imageBufferSize; ; }
          else
            if (j == _selectedPictureBoxIndex) _unloadableImage = i;
          }
        }
      else if (_imageOffset < 0)
        {
        int k = -_imageOffset;
        for (int j = k; j < _pictureArraySize; j++)
          if (j == _selectedPictureBoxIndex) _unloadableImage = (j - k) % _imageBufferSize;
        }
      }
        catch (Exception err)
          {
          VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(err);
          }
}

    #endregion custom events

    public string GarbagePath
      {
      get
        {
        // Path used by LoadImage and LiveEnabled to save and reload the evicted image.
        return _disposedImageFile;
        }
      set
        {
        _disposedImageFile = value;
        }
      }
    /// <summary>
    /// Always returns true. If storing throws, the error is logged, and the finally block still
    /// advances the view.
    /// </summary>
    public bool LoadImage(Image image)
      {
      try
        {
        #region live
        if (_live)
          {
          _imageBuffer[_selectedImageIndex] = image;
          if (_selectedImageIndex == _imageBufferSize - 1) _selectedImageIndex = 0; else _selectedImageIndex++;
          if (_imageCounter < _imageBufferSize) _imageCounter++;

          // After writing, the slot just ahead, which holds the oldest image, is emptied. With
          // size 19 and writing at 18, the index wraps to 0, and slot 0's image is saved to the
          // file, disposed and replaced by the placeholder.
          if (_imageBuffer[_selectedImageIndex] != _backgroundImage)
            {
            _disposedImage = _imageBuffer[_selectedImageIndex];
            if (_disposedImage != _backgroundImage)
              {
              using (FileStream fs = File.Open(_disposedImageFile, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite))
                {
                _disposedImage.Save(fs, System.Drawing.Imaging.ImageFormat.Bmp);
                }
              _disposedImageSaved = true;
              }
            _imageBuffer[_selectedImageIndex].Dispose();
            _imageBuffer[_selectedImageIndex] = _backgroundImage;
            }
          else _disposedImage = null;
          }
        #endregion live

        #region not live
        else
          {
          // Outside live mode, once the buffer is full each load overwrites and disposes the
          // oldest image. The counter stops at the buffer size.
          if (_imageBuffer[_selectedImageIndex] != _backgroundImage)
            _imageBuffer[_selectedImageIndex].Dispose();
          _imageBuffer[_selectedImageIndex] = image;
          if (_selectedImageIndex == _imageBufferSize - 1) _selectedImageIndex = 0; else _selectedImageIndex++;
          if (_imageCounter < _imageBufferSize) _imageCounter++;
          }
        #endregion not live
        }
      catch (Exception err)
        {
        LogUtilities.PrintLogMessage("LoadImage: [" + System.DateTime.Now + "]\n" + err.Message + "\n" + err.StackTrace);
        }
      finally
        {
        // The top box is selected, and offset and write slot both advance by one. This keeps
        // offset + 10 one slot behind the write slot modulo the size, so the newest image stays in
        // the top box.
        _selectedPictureBoxIndex = _pictureArraySize - 1;
        if (_imageOffset == _imageBufferSize - 1) _imageOffset = 0; else _imageOffset++;
        // Loads in live mode leave the saved position unchanged.
        if (!_live) { originalImageIndex = _selectedImageIndex; originalImageOffset = _imageOffset; }
        _nextImageIndex = _selectedImageIndex;
        _isEmpty = false;
        ShiftBuffer();
        this.Invalidate();
        }
      return true;
      }

    /// <summary>
    /// Removes the image in the selected box and compacts the buffer. Returns false without
    /// changing anything in live mode, and false if an exception is logged.
    /// </summary>
    public bool UnloadImage()
      {
      try
        {
        FindUnloadableImage();
        if (!_live)
          {
          // The shared placeholder of an empty slot is never disposed.
          if (_imageBuffer[_unloadableImage] != _backgroundImage)
            _imageBuffer[_unloadableImage].Dispose();
          // Later slots move down one place in plain array order, without wrapping, and the last
          // slot becomes empty.
          for (int i = _unloadableImage; i < _imageBufferSize - 1; i++)
            _imageBuffer[i] = _imageBuffer[i + 1];
          _imageBuffer[_imageBufferSize - 1] = _backgroundImage;

          if (_imageCounter > 0) _imageCounter--;
          if (_imageCounter == 0) _isEmpty = true;
          // The offset is rebuilt from the count so the newest image lands in the top box. Count 5
          // gives 19 - 11 + 5 = 13, so boxes 6..10 show slots 0..4. Count 11 gives 0, and count 15
          // gives 4, so boxes show slots 4..14.
          if (_imageCounter < _pictureArraySize)
            _imageOffset = _imageBufferSize - _pictureArraySize + _imageCounter;
          else
            if (_imageCounter == _pictureArraySize)
            _imageOffset = 0;
          else
            _imageOffset = _imageCounter - _pictureArraySize;

          // The next write goes just after the last filled slot, or to slot 0 when the buffer is
          // full.
          _selectedImageIndex = _imageCounter == _imageBufferSize ? 0 : _imageCounter;

          _selectedPictureBoxIndex = _pictureArraySize - 1;
          if (!_live) { originalImageIndex = _selectedImageIndex; originalImageOffset = _imageOffset; }
          ShiftBuffer();
          // The top box was just selected, so a blank top box here, as after removing the last
          // image, leads to the EMPTY event.
          if (_pictureArray[_selectedPictureBoxIndex].BackgroundImage == _backgroundImage)
            if (_selectedPictureBoxIndex < _pictureArraySize - 1)
              {
              _selectedPictureBoxIndex++;
              ActivateUserEvent(new UserEventArgs((int)UserEventArgs.EventSource.FILMSTRIP, (int)UserEventArgs.Events.SELECT, _pictureArray[_selectedPictureBoxIndex].BackgroundImage.Clone() as Image));
              }
            else
              ActivateUserEvent(new UserEventArgs((int)UserEventArgs.EventSource.FILMSTRIP, (int)UserEventArgs.Events.EMPTY, null));

          this.Invalidate();
          return true;
          }
        else return false;
        }
      catch (Exception err)
        {
        VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(err);
        return false;
        }
      }

    /// <summary>
    /// Each step advances the offset and the write slot by one and reruns ShiftBuffer, which
    /// recomputes the flag before the next step. It returns false at the first disabled step and
    /// keeps any steps already taken. Zero or negative steps return true. The selected box index
    /// stays the same, so it shows a different slot.
    /// </summary>
    public bool ShiftForeward(int steps)
      {
      try
        {
        for (int i = steps; i > 0; i--)
          if (_shiftFEnabled)
            {
            if (_imageOffset == _imageBufferSize - 1) _imageOffset = 0; else _imageOffset++;
            if (_selectedImageIndex == _imageBufferSize - 1) _selectedImageIndex = 0; else _selectedImageIndex++;
            ShiftBuffer();
            }
          else
            {
            return false;
            }
        return true;
        }
      catch (Exception err)
        {
        VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(err);
        return false;
        }
      }

    /// <summary>
    /// The mirror of ShiftForeward: each step moves offset and write slot back by one, wrapping
    /// from 0 to size - 1.
    /// </summary>
    public bool ShiftBackward(int steps)
      {
      try
        {
        for (int i = steps; i > 0; i--)
          if (_shiftBEnabled)
            {
            if (_imageOffset == 0) _imageOffset = _imageBufferSize - 1; else _imageOffset--;
            if (_selectedImageIndex == 0) _selectedImageIndex = _imageBufferSize - 1; else _selectedImageIndex--;
            ShiftBuffer();
            }
          else
            return false;

        return true;
        }
      catch (Exception err)
        {
        VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(err);
        return false;
        }
      }

    private void ShiftBuffer()
      {
      try
        {
        // A negative offset comes from a BufferSize below the 11 boxes. Clear sets the offset to
        // BufferSize - 11, e.g. 5 - 11 = -6, so boxes 0..5 stay blank and boxes 6..10 show slots
        // 0..4. As loads raise the offset, the slot numbers wrap at BufferSize, as below.
        if (_imageOffset < 0)
          {
          int k = -_imageOffset;
          for (int i = 0; i < k; i++)
            {
            _pictureArray[i].BackgroundImage = _backgroundImage;
            _pictureArray[i].TextToDraw = "";
            _pictureArray[i].Oscurated = false;
            }

          for (int i = k; i < _pictureArraySize; i++)
            {
            _pictureArray[i].BackgroundImage = _imageBuffer[(i - k) % _imageBufferSize];
            if (_pictureArray[i].BackgroundImage != null && !_pictureArray[i].BackgroundImage.Equals(_backgroundImage))
              _pictureArray[i].TextToDraw = ((i - k) % _imageBufferSize + 1) + "";
            else
              _pictureArray[i].TextToDraw = "";

            if (i != _selectedPictureBoxIndex) _pictureArray[i].Oscurated = _oscurated; else _pictureArray[i].Oscurated = false;

            if (i == _selectedPictureBoxIndex) _unloadableImage = (i - k) % _imageBufferSize;
            }
          }
        else if (_imageOffset >= 0)
          {
          int k = _imageOffset;
          // Box i shows slot offset + i, wrapping at the buffer size. With offset 15 and size 19,
          // box 3 shows slot 18 and box 4 shows slot 0, labelled "1". Labels are the slot number
          // plus one, and blank boxes get no label.
          for (int i = 0, j = k; i < _pictureArraySize; i++, j++)
            {
            if (j < _imageBufferSize)
              {
              _pictureArray[i].BackgroundImage = _imageBuffer[j];  //refresh the buffer of _pictureArraySize picturebox
              if (_pictureArray[i].BackgroundImage != null && !_pictureArray[i].BackgroundImage.Equals(_backgroundImage))
                _pictureArray[i].TextToDraw = (j + 1) + "";
              else
                _pictureArray[i].TextToDraw = "";

              if (i != _hoveredBox) _pictureArray[i].Oscurated = _oscurated;
              if (i != _selectedPictureBoxIndex) _pictureArray[i].Oscurated = _oscurated; else _pictureArray[i].Oscurated = false;

              if (i == _selectedPictureBoxIndex) _unloadableImage = j;
              }
            else
              {
              _pictureArray[i].BackgroundImage = _imageBuffer[j % _imageBufferSize];
              if (_pictureArray[i].BackgroundImage != null && !_pictureArray[i].BackgroundImage.Equals(_backgroundImage))
                _pictureArray[i].TextToDraw = (j % _imageBufferSize + 1) + "";
              else
                _pictureArray[i].TextToDraw = "";

              if (i != _selectedPictureBoxIndex) _pictureArray[i].Oscurated = _oscurated; else _pictureArray[i].Oscurated = false;
              if (i == _selectedPictureBoxIndex) _unloadableImage = j % _imageBufferSize;
              }
            }
          }
        // Raises SELECT with the buffer's own image rather than a clone, and only when the
        // selected box shows a real image and the strip is not obscured.
        if (_pictureArray[_selectedPictureBoxIndex].BackgroundImage != null && _pictureArray[_selectedPictureBoxIndex].BackgroundImage != _backgroundImage && !_oscurated)
          {
          ActivateUserEvent(new UserEventArgs((int)UserEventArgs.EventSource.FILMSTRIP, (int)UserEventArgs.Events.SELECT, _pictureArray[_selectedPictureBoxIndex].BackgroundImage));
          }

        /////////FILM STRIP STATUS/////////
        //SHIFT PREV BUTTON
        if (_imageCounter == _imageBufferSize) _shiftBEnabled = _shiftFEnabled = true;
        else
          if (_imageCounter > _pictureArraySize)
          {
          if (_imageOffset > 0 && _imageOffset < _imageBufferSize - _pictureArraySize)
            {
            if (_imageCounter > _imageOffset + _pictureArraySize)
              _shiftFEnabled = true;
            else
              _shiftFEnabled = false;

            _shiftBEnabled = true;
            }
          else
            if (!(_imageOffset > 0 && _imageOffset <= _imageBufferSize - _pictureArraySize))
            {
            _shiftBEnabled = false;
            _shiftFEnabled = true;
            }
          }
        else
          {
          // With 11 images or fewer, every image is already visible, so both shifts are off.
          _shiftFEnabled = false; _shiftBEnabled = false;
          }

        // Raised on every call, including the calls from Clear and Reset.
        ActivateUserEvent(new UserEventArgs((int)UserEventArgs.EventSource.FILMSTRIP, (int)UserEventArgs.Events.BUFFER_CHANGED, null));

        }
      catch (Exception err)
        {
        VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(err);
        }
      }
    /// <summary>
    /// Stores the slot number of the selected box, not the image itself. Only Clear resets it to
    /// -1.
    /// </summary>
    public void StoreReferenceImage()
      {
      FindUnloadableImage();
      this._refImageIndex = _unloadableImage;
      }
    public int ReferenceImageIndex
      {
      get { return _refImageIndex; }
      }

    public bool IsEmpty
      {
      get
        {
        return _isEmpty;
        }
      }
    /// <summary>
    /// Empties every slot, sets the write slot to 0, selects the top box and sets the offset to
    /// size - 11. The scalar resets inside the loop repeat on every pass; only the slot assignment
    /// depends on i.
    /// </summary>
    public void Clear()
      {
      try
        {
        for (int i = 0; i < _imageBufferSize; i++)
          {
          _imageOffset = _imageBufferSize - _pictureArraySize;
          _imageCounter = 0;
          _imageBuffer[i] = _backgroundImage;
          _selectedImageIndex = 0;
          _selectedPictureBoxIndex = _pictureArraySize - 1;
          _unloadableImage = -1;
          _refImageIndex = -1;
          }
        originalImageIndex = _selectedImageIndex;
        originalImageOffset = _imageOffset;
        _nextImageIndex = _selectedImageIndex;
        _isEmpty = true;
        _disposedImageSaved = false;
        ShiftBuffer();
        this.Invalidate();
        ActivateUserEvent(new UserEventArgs((int)UserEventArgs.EventSource.FILMSTRIP, (int)UserEventArgs.Events.BUFFER_CHANGED, null));
        }
      catch (Exception err)
        {
        VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(err);
        }
      }

    /// <summary>
    /// Resets the buffer while live mode is active
    /// </summary>
    public void Reset()
      {
      try
        {
        // Does nothing outside live mode. Unlike Clear, it keeps _unloadableImage and the
        // reference slot.
        if (_live)
          {

          for (int i = 0; i < _imageBufferSize; i++)
            {
            _imageOffset = _imageBufferSize - _pictureArraySize;
            _imageCounter = 0;
            _imageBuffer[i] = _backgroundImage;
            _selectedImageIndex = 0;
            _selectedPictureBoxIndex = _pictureArraySize - 1;
            }
          originalImageIndex = _selectedImageIndex;
          originalImageOffset = _imageOffset;
          _nextImageIndex = _selectedImageIndex;
          _isEmpty = true;
          _disposedImageSaved = false;
          ShiftBuffer();
          this.Invalidate();
          ActivateUserEvent(new UserEventArgs((int)UserEventArgs.EventSource.FILMSTRIP, (int)UserEventArgs.Events.BUFFER_CHANGED, null));
          }
        }
      catch (Exception err)
        {
        VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(err);
        }
      }
    /// <summary>
    /// Returns clones of slots 0 to count - 1 in slot order, which after wrapping is not load
    /// order. Placeholder slots are cloned too, and the caller owns all the copies.
    /// </summary>
    public System.Drawing.Image[] ImageArray
      {
      get
        {
        Image[] images = new Image[_imageCounter];
        for (int i = 0; i < _imageCounter; i++)
          {
          if (_imageBuffer[i] != null)
            {
            images[i] = (System.Drawing.Image)_imageBuffer[i].Clone();
            }
          }
        return images;
        }
      }

    /// <summary>
    /// Set live mode to true/false. Note: this mode saves memory and resources, but fills the disposed folder
    /// all the time
    /// </summary>

    public bool LiveEnabled
      {
      get
        {
        return _live;
        }
      // Stopping live mode saves the current position, then puts the evicted image back into the
      // write slot, the gap that live mode kept empty. Starting live mode returns to the saved
      // position and empties the write slot.
      set
        {
        try
          {
          _live = value;
          if (!_live) { originalImageIndex = _selectedImageIndex; originalImageOffset = _imageOffset; }
          if (!_live && _disposedImageSaved)  /*RESTORE THE DISPOSED IMAGE IN THE SELECTED PLACE OF THE BUFFER WHEN THE _live IS FINISHED*/
            {
            try
              {
              MemoryStream ms = null;
              FileInfo fi = new FileInfo(_disposedImageFile);
              // The whole file is read into memory so the file is closed before the next save. The
              // MemoryStream is left open because an image loaded with Image.FromStream needs its
              // stream for as long as the image is used.
              byte[] imgBytes = new byte[fi.Length];
              using (FileStream fs = File.Open(fi.FullName, FileMode.Open))
                {
                fs.Read(imgBytes, 0, (int)fi.Length);
                ms = new MemoryStream(imgBytes);
                }
              _imageBuffer[_selectedImageIndex] = Image.FromStream(ms);
              //DELETE(SET TO NULL) THE AREAS SAVED FOR RESTORING
              if (_disposedImage != _backgroundImage) _disposedImage.Dispose();
              }
            catch (Exception err2)
              {
              LogUtilities.PrintLogMessage(err2);
              }

            }
          if (_live)
            {
            _selectedImageIndex = originalImageIndex;
            _imageOffset = originalImageOffset;
            ShiftBuffer();
            if (_imageBuffer[_selectedImageIndex] != null)
              {
              _disposedImage = _imageBuffer[_selectedImageIndex];
              _imageBuffer[_selectedImageIndex] = _backgroundImage;
              // The image is saved before disposal so a later stop of live mode can restore it. A
              // placeholder is just left in place.
              if (_disposedImage != _backgroundImage)
                {
                using (FileStream fs = File.Open(_disposedImageFile, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite))
                  {
                  _disposedImage.Save(fs, System.Drawing.Imaging.ImageFormat.Bmp);
                  }
                _disposedImageSaved = true;
                _disposedImage.Dispose();
                }
              }
            Console.WriteLine("START LIVE: DISPOSE " + _selectedImageIndex);
            }
          }
        catch (Exception err)
          {
          VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(err);
          }
        }

      }

    public bool ShiftBEnabled
      {
      get
        { return _shiftBEnabled; }
      }

    public bool ShiftFEnabled
      {
      get
        { return _shiftFEnabled; }
      }

    public bool SelectionEnabled
      {
      // Read by MouseEnter; when false, no box can become hovered or clicked.
      get
        { return _selectEnabled; }
      set
        { _selectEnabled = value; }
      }

    public bool SelectedEnabled
      {
      // Read only by the paint handler, to show or hide the red frame.
      get
      { return _selectedEnabled; }
      set
      { _selectedEnabled = value; }
      }

    public bool Oscurated
      {
      get
        {
        return _oscurated;
        }
      // Dims only boxes showing real images. Clearing the flag reports the selected box again:
      // USER_SELECT with a clone outside live mode, SELECT in live mode.
      set
        {
        try
          {
          _oscurated = value;

          for (int i = 0; i < _pictureArraySize; i++)
            {
            if (_pictureArray[i].BackgroundImage != null && !_pictureArray[i].BackgroundImage.Equals(_backgroundImage))
              {
              _pictureArray[i].Oscurated = _oscurated;
              }
            else _pictureArray[i].Oscurated = false;
            }
          this.Invalidate();
          if (!_oscurated && _pictureArray[_selectedPictureBoxIndex].BackgroundImage != null)
            {
            if (!_live)
              ActivateUserEvent(new UserEventArgs((int)UserEventArgs.EventSource.FILMSTRIP, (int)UserEventArgs.Events.USER_SELECT, _pictureArray[_selectedPictureBoxIndex].BackgroundImage.Clone() as Image));
            else
              ActivateUserEvent(new UserEventArgs((int)UserEventArgs.EventSource.FILMSTRIP, (int)UserEventArgs.Events.SELECT, _pictureArray[_selectedPictureBoxIndex].BackgroundImage.Clone() as Image));
            }
          }
        catch (Exception err)
          {
          Console.WriteLine("ERRORE: " + err.Message);
          VisionToolLibrary5.Utils.LogUtilities.PrintLogMessage(err);
          }
        }
      }

    public bool RUNNING
      {
      // Of the code shown, only the click handler reads this; while it is true, clicks do not
      // change the selection.
      get { return _running; }
      set { _running = value; }
      }

    #region handling custom UserEvent
    /// <summary>
    /// Raises UserEvent synchronously on the calling thread and does nothing without subscribers.
    /// Derived controls can override it.
    /// </summary>
    public virtual void ActivateUserEvent(UserEventArgs eventArgs)
      {
      if (UserEvent != null)
        UserEvent(this, eventArgs);
      }
    #endregion
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
      {
      if (disposing && (components != null))
        {
        components.Dispose();
        }
      base.Dispose(disposing);
      }
    #region Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
      {
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.customPictureBox11 = new CustomPictureBox();
      this.customPictureBox10 = new CustomPictureBox();
      this.customPictureBox9 = new CustomPictureBox();
      this.customPictureBox8 = new CustomPictureBox();
      this.customPictureBox7 = new CustomPictureBox();
      this.customPictureBox6 = new CustomPictureBox();
      this.customPictureBox5 = new CustomPictureBox();
      this.customPictureBox4 = new CustomPictureBox();
      this.customPictureBox3 = new CustomPictureBox();
      this.customPictureBox2 = new CustomPictureBox();
      this.customPictureBox1 = new CustomPictureBox();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox11)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox10)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox9)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox8)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox7)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox6)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(this.customPictureBox11, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.customPictureBox10, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.customPictureBox9, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.customPictureBox8, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.customPictureBox7, 0, 4);
      this.tableLayoutPanel1.Controls.Add(this.customPictureBox6, 0, 5);
      this.tableLayoutPanel1.Controls.Add(this.customPictureBox5, 0, 6);
      this.tableLayoutPanel1.Controls.Add(this.customPictureBox4, 0, 7);
      this.tableLayoutPanel1.Controls.Add(this.customPictureBox3, 0, 8);
      this.tableLayoutPanel1.Controls.Add(this.customPictureBox2, 0, 9);
      this.tableLayoutPanel1.Controls.Add(this.customPictureBox1, 0, 10);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 11;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(56, 389);
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // customPictureBox11
      // 
      this.customPictureBox11.Dock = System.Windows.Forms.DockStyle.Fill;
      this.customPictureBox11.Location = new System.Drawing.Point(3, 3);
      this.customPictureBox11.Name = "customPictureBox11";
      this.customPictureBox11.Oscurated = false;
      this.customPictureBox11.Size = new System.Drawing.Size(50, 29);
      this.customPictureBox11.TabIndex = 10;
      this.customPictureBox11.TabStop = false;
      this.customPictureBox11.TextToDraw = "";
      // 
      // customPictureBox10
      // 
      this.customPictureBox10.Dock = System.Windows.Forms.DockStyle.Fill;
      this.customPictureBox10.Location = new System.Drawing.Point(3, 38);
      this.customPictureBox10.Name = "customPictureBox10";
      this.customPictureBox10.Oscurated = false;
      this.customPictureBox10.Size = new System.Drawing.Size(50, 29);
      this.customPictureBox10.TabIndex = 11;
      this.customPictureBox10.TabStop = false;
      this.customPictureBox10.TextToDraw = "";
      // 
      // customPictureBox9
      // 
      this.customPictureBox9.Dock = System.Windows.Forms.DockStyle.Fill;
      this.customPictureBox9.Location = new System.Drawing.Point(3, 73);
      this.customPictureBox9.Name = "customPictureBox9";
      this.customPictureBox9.Oscurated = false;
      this.customPictureBox9.Size = new System.Drawing.Size(50, 29);
      this.customPictureBox9.TabIndex = 12;
      this.customPictureBox9.TabStop = false;
      this.customPictureBox9.TextToDraw = "";
      // 
      // customPictureBox8
      // 
      this.customPictureBox8.Dock = System.Windows.Forms.DockStyle.Fill;
      this.customPictureBox8.Location = new System.Drawing.Point(3, 108);
      this.customPictureBox8.Name = "customPictureBox8";
      this.customPictureBox8.Oscurated = false;
      this.customPictureBox8.Size = new System.Drawing.Size(50, 29);
      this.customPictureBox8.TabIndex = 13;
      this.customPictureBox8.TabStop = false;
      this.customPictureBox8.TextToDraw = "";
      // 
      // customPictureBox7
      // 
      this.customPictureBox7.Dock = System.Windows.Forms.DockStyle.Fill;
      this.customPictureBox7.Location = new System.Drawing.Point(3, 143);
      this.customPictureBox7.Name = "customPictureBox7";
      this.customPictureBox7.Oscurated = false;
      this.customPictureBox7.Size = new System.Drawing.Size(50, 29);
      this.customPictureBox7.TabIndex = 14;
      this.customPictureBox7.TabStop = false;
      this.customPictureBox7.TextToDraw = "";
      // 
      // customPictureBox6
      // 
      this.customPictureBox6.Dock = System.Windows.Forms.DockStyle.Fill;
      this.customPictureBox6.Location = new System.Drawing.Point(3, 178);
      this.customPictureBox6.Name = "customPictureBox6";
      this.customPictureBox6.Oscurated = false;
      this.customPictureBox6.Size = new System.Drawing.Size(50, 29);
      this.customPictureBox6.TabIndex = 15;
      this.customPictureBox6.TabStop = false;
      this.customPictureBox6.TextToDraw = "";
      // 
      // customPictureBox5
      // 
      this.customPictureBox5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.customPictureBox5.Location = new System.Drawing.Point(3, 213);
      this.customPictureBox5.Name = "customPictureBox5";
      this.customPictureBox5.Oscurated = false;
      this.customPictureBox5.Size = new System.Drawing.Size(50, 29);
      this.customPictureBox5.TabIndex = 16;
      this.customPictureBox5.TabStop = false;
      this.customPictureBox5.TextToDraw = "";
      // 
      // customPictureBox4
      // 
      this.customPictureBox4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.customPictureBox4.Location = new System.Drawing.Point(3, 248);
      this.customPictureBox4.Name = "customPictureBox4";
      this.customPictureBox4.Oscurated = false;
      this.customPictureBox4.Size = new System.Drawing.Size(50, 29);
      this.customPictureBox4.TabIndex = 17;
      this.customPictureBox4.TabStop = false;
      this.customPictureBox4.TextToDraw = "";
      // 
      // customPictureBox3
      // 
      this.customPictureBox3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.customPictureBox3.Location = new System.Drawing.Point(3, 283);
      this.customPictureBox3.Name = "customPictureBox3";
      this.customPictureBox3.Oscurated = false;
      this.customPictureBox3.Size = new System.Drawing.Size(50, 29);
      this.customPictureBox3.TabIndex = 18;
      this.customPictureBox3.TabStop = false;
      this.customPictureBox3.TextToDraw = "";
      // 
      // customPictureBox2
      // 
      this.customPictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.customPictureBox2.Location = new System.Drawing.Point(3, 318);
      this.customPictureBox2.Name = "customPictureBox2";
      this.customPictureBox2.Oscurated = false;
      this.customPictureBox2.Size = new System.Drawing.Size(50, 29);
      this.customPictureBox2.TabIndex = 19;
      this.customPictureBox2.TabStop = false;
      this.customPictureBox2.TextToDraw = "";
      // 
      // customPictureBox1
      // 
      this.customPictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.customPictureBox1.Location = new System.Drawing.Point(3, 353);
      this.customPictureBox1.Name = "customPictureBox1";
      this.customPictureBox1.Oscurated = false;
      this.customPictureBox1.Size = new System.Drawing.Size(50, 33);
      this.customPictureBox1.TabIndex = 20;
      this.customPictureBox1.TabStop = false;
      this.customPictureBox1.TextToDraw = "";
      // 
      // FilmStrip2
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.tableLayoutPanel1);
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "FilmStrip2";
      this.Size = new System.Drawing.Size(56, 389);
      this.tableLayoutPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox11)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox10)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox9)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox8)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox7)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox6)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.customPictureBox1)).EndInit();
      this.ResumeLayout(false);

      }

    #endregion
    }
  }
