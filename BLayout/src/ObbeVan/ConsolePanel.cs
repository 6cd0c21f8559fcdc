/*
 * Turns a rich text box into a command console: an RTF string buffer mirrors the box, and each
 * render sets the box's Rtf to that buffer plus a closing brace. Characters typed after the prompt
 * are upper-cased and appended to the buffer. Enter raises UserEvent with the typed command, and
 * the host replies through AddAnswer, which appends a coloured answer and a fresh prompt. A
 * minimum caret position, recomputed after each render that ends with a prompt, stops backspace
 * and delete from removing earlier output. Entered commands are kept in a history list that the Up
 * and Down keys recall.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using VisionToolLibrary5.Utils;
using VisionToolLibrary5;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ObbeVan
{
	/// <summary>
	/// Summary description for Console_Panel.
	/// </summary>
	public class ConsolePanel : System.Windows.Forms.UserControl
	{
		/// <summary>UserEvent actions: REQUEST_EXECUTING carries a command typed by the user.</summary>
		public enum Actions { REQUEST_EXECUTING = 0 }

		/// <summary>
		/// Backing delegate for UserEvent; null until a handler is added.
		/// </summary>
		private UserEventHandler userEventHandlers;
        private String _message, _answer;
        /// <summary>
        /// _fLenght is the buffer length just before the current prompt, so the prompt can be cut
        /// off and replaced; _messageCounter is the history index used by Up and Down.
        /// </summary>
        private int _fLenght, _messageCounter;
        private string _sensorName = "BVS: ";
        private delegate void AddAnswerCallBack(string text);
        public delegate void UserEventHandler(object sender, UserEventArgs se);
        /// <summary>
        /// Text position of the first character after the prompt; the initial 6 is overwritten in
        /// the constructor.
        /// </summary>
        private int _minPosition = 6;
        #region rtf
        /// <summary>
        /// RTF prologue left open: its colour table makes \cf1 the panel background colour, \cf2
        /// green and \cf3 red, and the closing brace is added only at render time through _end.
        /// </summary>
        private string _header = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1040{\\fonttbl{\\f0\u000cswiss\\fprq2\\fcharset0 Verdana;}}{\\colortbl ;\\red224\\green235\\blue243;\\red0\\green255\\blue0;\\red255\\green0\\blue0;}\\b\\f0\\fs18";
        private string _defaultcolor = "\\cf1";
        private string _red = "\\cf3";
        private string _green = "\\cf2";
        private string _end = "}";

        /// <summary>
        /// _fUpperText is the RTF buffer without its closing brace; _fOldText is the buffer as it
        /// stood after the last answer and prompt, and history recall builds on it.
        /// </summary>
        private string _fUpperText = "";
        private string _fOldText = "";
        /// <summary>
        /// Commands entered with Enter, in order, including empty ones.
        /// </summary>
        private StringCollection messages = new StringCollection();
        #endregion
        #region event
		public event UserEventHandler UserEvent 
		{
			// Synchronized makes add and remove lock on the instance, so subscriptions from
			// several threads don't lose updates to the delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{ 
				userEventHandlers += value; 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{ 
				userEventHandlers -= value; 
			}
		}

		#endregion
		#region form
        private System.Windows.Forms.RichTextBox richTextBox1;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        #endregion

        /// <summary>
        /// METODI PUBBLICI
        /// </summary>

        public ConsolePanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
            _fUpperText = _header;
            _fLenght = _fUpperText.Length;
            // The box is still empty here, so the caret floor starts at 0 and no prompt is shown
            // until AddAnswer or Clear renders one.
            _minPosition = richTextBox1.TextLength;
		}

        private void richTextBox1_SelectionChanged(object sender, EventArgs e)
        {
            // The caret is pushed to the end of the text on every selection change, so editing
            // only happens at the tail of the console.
            richTextBox1.SelectionStart = richTextBox1.TextLength;
            if (richTextBox1.TextLength >= _minPosition)
            {
                if (richTextBox1.SelectionStart < _minPosition)
                {
                    richTextBox1.SelectionStart = _minPosition;
                }
            }
        }

        public void AddAnswer(string text)
        {
            // Answers may arrive from another thread; Invoke re-runs this method on the UI thread
            // and waits for it.
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke.
                this.Invoke(new AddAnswerCallBack(AddAnswer), new object[] { text });
            }
            else
            {
                
                if (text != null)
                {
                    // Newlines become RTF paragraph breaks and NUL characters are dropped; the
                    // prefix picks the colour, e.g. "OK&done" appends " \par\cf2 done \par",
                    // "ERR&x" uses \cf3, anything else \cf1.
                    _answer = text.Replace("\n", " \\par ").Replace("\0", "");
                    if (_answer.StartsWith("OK&"))
                    {
                        string ok = _answer.Substring(3);
                        _fUpperText += " \\par" + _green + " " + ok + " \\par";
                    }
                    else if (_answer.StartsWith("ERR&"))
                    {
                        string err = _answer.Substring(4);
                        _fUpperText += " \\par" + _red + " " + err + " \\par";
                    }
                    else
                    {
                        _fUpperText += " \\par" + _defaultcolor + " " + _answer + " \\par";
                    }
                }
                // Recorded before the prompt is appended, so SetSensorName can trim back to this
                // point. A null text skips the answer but still draws a new prompt.
                _fLenght = _fUpperText.Length;
                _fUpperText += _defaultcolor + _sensorName;
                richTextBox1.Rtf = _fUpperText + _end;
                // Snapshot that includes the prompt; Up and Down rebuild the buffer from it.
                _fOldText = _fUpperText;
                _minPosition = richTextBox1.TextLength;
            }
        }
        public void SetSensorName(string name)
        {
            if (name != null)
            {
                // Only the part after the first '&' is used; a name without '&' changes nothing.
                string[] message = name.Split('&');
                if ((message.Length>1) && !_sensorName.Equals(message[1]))
                {
                    // Cuts off the old prompt and anything typed after it before appending the new
                    // prompt.
                    _fUpperText = _fUpperText.Substring(0, _fLenght);
                    _sensorName = message[1] + ": ";
                    _fUpperText += _defaultcolor + " " + _sensorName;
                    richTextBox1.Rtf = _fUpperText + _end;
                    _minPosition = richTextBox1.TextLength;
                }
            }
        }
        private void sendMessage(System.Object sender, System.EventArgs e)
		{
			
            ActivateUserEvent(new UserEventArgs(14/*COD_MESSAGE_PANEL_MESSAGE*/, (int)Actions.REQUEST_EXECUTING, _message));
		}
		/// <summary>
		/// Handlers run synchronously on the calling thread; with no subscribers the event is
		/// dropped.
		/// </summary>
		public virtual void ActivateUserEvent(UserEventArgs eventArgs)
		{
			if(userEventHandlers != null)
			{
				userEventHandlers(this, eventArgs);
			}
		}

        /// <summary>
        /// Resets the buffer to the header plus a prompt and empties the history.
        /// </summary>
        public void Clear()
        {
            _fUpperText = _header;
            _fLenght = _fUpperText.Length;
            _fUpperText += _defaultcolor + " " + _sensorName;
            richTextBox1.Rtf = _fUpperText + _end;
            _minPosition = richTextBox1.TextLength;
            richTextBox1.SelectionStart = _minPosition;
            _messageCounter = 0;
            messages.Clear();

        }

        public void Save()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Text Files(*.txt)|*.txt";
            saveFileDialog1.Title = "Save";
            saveFileDialog1.FileName = "Log.txt";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string filename = saveFileDialog1.FileName;
                try
                {
                    FileStream streamOutFile = new FileStream(filename, FileMode.Create, FileAccess.Write);
                    StreamWriter streamW = new StreamWriter(streamOutFile);
                    // Writes every line but the last, which after a render holds the current
                    // prompt.
                    for (int i = 0; i < (richTextBox1.Lines.Length - 1); i++) 
                    {
                        streamW.WriteLine(richTextBox1.Lines[i]); 
                    }
                    streamW.Close();
                    streamOutFile.Close();

                }
                catch (Exception ex)
                {
                    // Failures opening or writing the file are logged and printed, not rethrown.
                    LogUtilities.PrintLogMessage(ex);
                    Console.WriteLine("Eccezione in scrittura file: " + ex.Message); 
                }
            }
        }
        private void richTextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\x0D')
            {
                // Takes the second-to-last line of the box and drops as many leading characters as
                // the prompt has, e.g. with prompt "BVS: " the line "BVS: RUN" yields "RUN".
                _message = richTextBox1.Lines[richTextBox1.Lines.Length - 2].Substring(_sensorName.Length);
                messages.Add(_message);
                _messageCounter = messages.Count;
                // A non-empty command goes out through UserEvent and stays in the buffer until the
                // reply arrives through AddAnswer; an empty one just draws a new prompt here.
                if (_message.Length > 0)
                {
                    sendMessage(sender, e);
                }
                else
                {
                    _fUpperText = _fUpperText + " \\par " + _defaultcolor + _sensorName;
                    richTextBox1.Rtf = _fUpperText + _end;
                    _minPosition = richTextBox1.TextLength;
                }
                e.Handled = true;
            }
            else if (e.KeyChar == '\x08')
            {
                // Backspace at or before the caret floor re-renders the buffer to restore the
                // prompt and suppresses the key; otherwise the control deletes the character and
                // the buffer drops its last character to match.
                if (richTextBox1.SelectionStart <= _minPosition)
                {
                    richTextBox1.Rtf = _fUpperText + _end;
                    e.Handled = true;
                }
                else
                {
                    _fUpperText = _fUpperText.Substring(0, _fUpperText.Length - 1);
                }
            }
            else
            {
                // The key is suppressed, so the character only appears through the re-rendered
                // buffer.
                _fUpperText += e.KeyChar.ToString().ToUpper();
                richTextBox1.Rtf = _fUpperText + _end;
                e.Handled = true;
            }
            richTextBox1.SelectionStart = richTextBox1.TextLength;
        }

        public void textBoxFocused()
        {
            richTextBox1.Focus();
            richTextBox1.SelectionStart = richTextBox1.TextLength;
        }

        private void richTextBox1_KeyUp(object sender, KeyEventArgs e)
        {
            
            // Delete is handled on key-up with the same floor rule as backspace in
            // richTextBox1_KeyPress.
            if (e.KeyData == Keys.Delete)
            {
                if (richTextBox1.SelectionStart <= _minPosition)
                {
                    richTextBox1.Rtf = _fUpperText + _end;
                    e.Handled = true;
                }
                else
                {
                    _fUpperText = _fUpperText.Substring(0, _fUpperText.Length - 1);
                }
            }
            if (e.KeyData == Keys.Up)
            {
                // Up steps back through history, stopping at the oldest entry, and replaces
                // anything typed after the last prompt with that entry.
                _messageCounter--;
                if (_messageCounter < 0) 
                {
                    _messageCounter=0;
                }
                if (messages.Count > 0)
                {
                    _fUpperText = _fOldText + messages[_messageCounter];
                    richTextBox1.Rtf = _fUpperText + _end;
                    richTextBox1.SelectionStart = richTextBox1.TextLength;
                }
                
            }
            if (e.KeyData == Keys.Down)
            {
                _messageCounter ++;
                // Down steps forward, stopping at the newest entry; on an empty history the index
                // becomes -1, but the count check keeps it from being read.
                if (_messageCounter >= messages.Count)
                {
                    _messageCounter = messages.Count - 1;
                }
                if (messages.Count > 0)
                {
                    _fUpperText = _fOldText + messages[_messageCounter];
                    richTextBox1.Rtf = _fUpperText + _end;
                    richTextBox1.SelectionStart = richTextBox1.TextLength;
                }
            }
        }

        #region Dispose

        /// <summary>
        /// Designer components are released only on an explicit Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#endregion
		#region Component Designer generated code

		/// <summary>
		/// A black, borderless rich text box fills a one-column table that fills the control, and
		/// the selection and key handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.Black;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.richTextBox1.Size = new System.Drawing.Size(640, 480);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.TabStop = false;
            this.richTextBox1.Text = "";
            this.richTextBox1.SelectionChanged += new System.EventHandler(this.richTextBox1_SelectionChanged);
            this.richTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.richTextBox1_KeyPress);
            this.richTextBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.richTextBox1_KeyUp);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.richTextBox1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(640, 480);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // ConsolePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(235)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ConsolePanel";
            this.Size = new System.Drawing.Size(640, 480);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
