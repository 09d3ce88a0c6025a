/*
 * A WinForms browser window with an address combo box, back and forward buttons and a WebBrowser.
 * When a local file is requested that does not exist, Navigating looks for a sibling .zip, streams
 * it through gzip decompression into DocumentStream and cancels the normal load. DocumentCompleted
 * then shows the requested path rather than the stream in the address box, and it updates the
 * history list and the buttons. The alTiga flag stops those programmatic address changes from
 * starting another navigation. When EnableClose is false, a close by the user hides the window
 * instead of closing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;

namespace dateAstronomy.Jalterel
{
    public class webForm : System.Windows.Forms.Form
   {
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.Label label1;

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.WebBrowser webBrowser1;
      private System.Windows.Forms.ComboBox SourcePath;
      private System.Windows.Forms.Button Bforward;
      private System.Windows.Forms.Button Bbackward;
      /// <summary>
      /// Set to true only while ChangePathName writes SourcePath.Text, so
      /// SourcePath_SelectedIndexChanged does not start another navigation.
      /// </summary>
      protected bool alTiga;
      /// <summary>
      /// Holds the requested local path from Navigating until DocumentCompleted, which shows it
      /// instead of the stream document's URL.
      /// </summary>
      private string nameZip;
      /// <summary>
      /// The current decompression stream; it is closed when a new one replaces it and in Dispose.
      /// </summary>
      private GZipStream zipStream;
      private bool enableClose;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         if (disposing && zipStream != null)
            zipStream.Close();
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.panel1 = new System.Windows.Forms.Panel();
         this.Bforward = new System.Windows.Forms.Button();
         this.Bbackward = new System.Windows.Forms.Button();
         this.SourcePath = new System.Windows.Forms.ComboBox();
         this.label1 = new System.Windows.Forms.Label();
         this.webBrowser1 = new System.Windows.Forms.WebBrowser();
         this.panel1.SuspendLayout();
         this.SuspendLayout();
         // 
         // panel1
         // 
         this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.panel1.Controls.Add(this.Bforward);
         this.panel1.Controls.Add(this.Bbackward);
         this.panel1.Controls.Add(this.SourcePath);
         this.panel1.Controls.Add(this.label1);
         this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
         this.panel1.Location = new System.Drawing.Point(0, 0);
         this.panel1.Name = "panel1";
         this.panel1.Size = new System.Drawing.Size(801, 32);
         this.panel1.TabIndex = 0;
         // 
         // Bforward
         // 
         this.Bforward.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
         this.Bforward.Font = new System.Drawing.Font("MS Mincho", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
         this.Bforward.Location = new System.Drawing.Point(130, 1);
         this.Bforward.Name = "Bforward";
         this.Bforward.Size = new System.Drawing.Size(23, 23);
         this.Bforward.TabIndex = 3;
         this.Bforward.Text = "►";
         this.Bforward.UseVisualStyleBackColor = true;
         this.Bforward.Click += new System.EventHandler(this.Bforward_Click);
         // 
         // Bbackward
         // 
         this.Bbackward.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
         this.Bbackward.Font = new System.Drawing.Font("MS Mincho", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
         this.Bbackward.Location = new System.Drawing.Point(108, 1);
         this.Bbackward.Name = "Bbackward";
         this.Bbackward.Size = new System.Drawing.Size(23, 23);
         this.Bbackward.TabIndex = 2;
         this.Bbackward.Text = "◄";
         this.Bbackward.UseVisualStyleBackColor = true;
         this.Bbackward.Click += new System.EventHandler(this.Bbackward_Click);
         // 
         // SourcePath
         // 
         this.SourcePath.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
         this.SourcePath.FormattingEnabled = true;
         this.SourcePath.Location = new System.Drawing.Point(159, 3);
         this.SourcePath.Name = "SourcePath";
         this.SourcePath.RightToLeft = RightToLeft.No;
         this.SourcePath.Size = new System.Drawing.Size(579, 21);
         this.SourcePath.TabIndex = 2;
         this.SourcePath.SelectedIndexChanged += new System.EventHandler(this.SourcePath_SelectedIndexChanged);
         this.SourcePath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SourcePath_KeyDown);
         // 
         // label1
         // 
         this.label1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(744, 7);
         this.label1.Name = "label1";
         this.label1.RightToLeft = RightToLeft.Yes;
         this.label1.Size = new System.Drawing.Size(43, 13);
         this.label1.TabIndex = 1;
         this.label1.Text = "כתובת:";
         // 
         // webBrowser1
         // 
         this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.webBrowser1.Location = new System.Drawing.Point(0, 32);
         this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
         this.webBrowser1.Name = "webBrowser1";
         this.webBrowser1.Size = new System.Drawing.Size(801, 474);
         this.webBrowser1.TabIndex = 1;
         this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
         this.webBrowser1.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
         // 
         // webForm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(801, 506);
         this.Controls.Add(this.webBrowser1);
         this.Controls.Add(this.panel1);
         this.Name = "webForm";
         this.RightToLeft = RightToLeft.Yes;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "דפדפן";
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.webForm_FormClosing);
         this.panel1.ResumeLayout(false);
         this.panel1.PerformLayout();
         this.ResumeLayout(false);

      }

      public HtmlDocument Document { get { return webBrowser1.Document; } }
      public Uri Url { get { return webBrowser1.Url; } set { webBrowser1.Url = value; } }
      public void Navigate(string url)
      {
         SourcePath.Text = url;
         ChangeUrl();
      }


      [DefaultValue(true)]
      public bool EnableClose { get => enableClose; set => enableClose=value; }

      public webForm()
      {
         InitializeComponent();
         EnableClose = true;
      }
      /// <summary>
      /// The Uri constructor throws UriFormatException when the string is not a valid absolute URI.
      /// </summary>
      public webForm(string Uri) : this()
      {
         webBrowser1.Url = new Uri(Uri);
      }
      private void SourcePath_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         if (e.KeyCode == Keys.Return)
            ChangeUrl();

      }
      void ChangeUrl()
      {
         Uri url;
         // Text that is not an absolute URI gets the http scheme prefixed; if both attempts fail,
         // nothing happens.
         if (Uri.TryCreate(SourcePath.Text, UriKind.Absolute, out url))
         {
            webBrowser1.Navigate(url);
         }
         else
         {
            if (Uri.TryCreate(Uri.UriSchemeHttp + Uri.SchemeDelimiter + SourcePath.Text, UriKind.Absolute, out url))
               webBrowser1.Navigate(url);
         }
      }

      private void SourcePath_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (!alTiga)
            ChangeUrl();
      }

      private void Bforward_Click(object sender, EventArgs e)
      {
         webBrowser1.GoForward();
      }

      private void Bbackward_Click(object sender, EventArgs e)
      {
         webBrowser1.GoBack();
      }

      private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
      {
         Uri desurl = e.Url;
         if (desurl.IsFile && !File.Exists(desurl.LocalPath))
         {
            // Same folder and base name with a .zip extension: C:\d\a.htm becomes C:\d\a.zip. The
            // file is read with GZipStream, so it must hold a single gzip stream.
            string file=  Path.GetDirectoryName(desurl.LocalPath)+Path.DirectorySeparatorChar+Path.GetFileNameWithoutExtension(desurl.LocalPath)+".zip";
            try
            {
               // If opening the file throws an IOException, e.Cancel stays false and the browser
               // continues with the original URL.
               if (File.Exists(file))
               {
                  if (zipStream != null)
                     zipStream.Close();
                  webBrowser1.DocumentStream = zipStream = new GZipStream(new FileStream(file, FileMode.Open), CompressionMode.Decompress);
                  // Cancels the file navigation, which would fail, because the content now comes
                  // from DocumentStream.
                  e.Cancel = true;
                  nameZip = desurl.LocalPath;
               }
            }
            catch (IOException)
            {
            }
         }


      }

      private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
      {
         if(nameZip!=null)
         {
            ChangePathName(nameZip);
            nameZip = null;
         }
         else if (webBrowser1.Url != null) ChangePathName(webBrowser1.Url.IsFile ? webBrowser1.Url.LocalPath : webBrowser1.Url.AbsoluteUri);
      }

      /// <summary>
      /// Updates the button states from the browser history, then adds the address to the front of
      /// the list the first time it appears.
      /// </summary>
      private void ChangePathName(string p)
      {
         Bforward.Enabled = webBrowser1.CanGoForward;
         Bbackward.Enabled = webBrowser1.CanGoBack;
         if (!SourcePath.Items.Contains(p)) SourcePath.Items.Insert(0, p);
         alTiga = true;
         SourcePath.Text = p;
         alTiga = false;
      }
      private void webForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
      {
         // Only a close started by the user is intercepted; when the reason is anything else, the
         // form still closes.
         if(!EnableClose && e.CloseReason== CloseReason.UserClosing)
         {
            e.Cancel = true;
            this.Hide();
         }
      }
   }
}
