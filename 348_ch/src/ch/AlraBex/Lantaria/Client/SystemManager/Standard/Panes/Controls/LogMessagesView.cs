/*
 * Shows technical log messages in a details-mode list with message, time stamp and logger columns,
 * with the newest entry at the top. A single message is inserted at the front after the oldest
 * entries are trimmed from the end to Capacity. A batch call clears the list and feeds each
 * message through that same path. The row icon is looked up in the image list by level name, using
 * the keys set during initialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using NLog;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Panes.Controls
{
  internal class LogMessagesView : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Used by the parameterless constructor and as the designer default for Capacity.
    /// </summary>
    private const int DEFAULT_CAPACITY = 250;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ListView m_listView;
    private System.Windows.Forms.ImageList m_imageList;
    private System.Windows.Forms.ColumnHeader m_colMessage;
    private System.Windows.Forms.ColumnHeader m_colTimeStamp;
    private System.Windows.Forms.ColumnHeader m_colLogger;

    [DefaultValue(DEFAULT_CAPACITY)]
    public int Capacity { get; set; }

    public LogMessagesView() : this(DEFAULT_CAPACITY)
    {
    }

    public LogMessagesView(int capacity)
    {
      this.InitializeComponent();
      m_listView.EnableDoubleBuffer();
      this.Capacity = capacity;
    }

    public void Clear()
    {
      this.m_listView.Items.Clear();
    }

    public void RegisterLogMessages(TechnicalLogMessageEventArgs[] logMessages)
    {
      // BeginUpdate holds off repainting until EndUpdate. Because each message is inserted at
      // index 0, the last array element ends up in the top row.
      this.m_listView.BeginUpdate();
      this.m_listView.Items.Clear();
      foreach (var message in logMessages)
      {
        this.RegisterLogMessage(message);
      }
      this.m_listView.EndUpdate();
    }

    public void RegisterLogMessage(TechnicalLogMessageEventArgs e)
    {
      try
      {
        // New items go in at index 0, so the end of the list holds the oldest entries and they are
        // removed first.
        while (this.m_listView.Items.Count > this.Capacity)
        {
          this.m_listView.Items.RemoveAt(this.m_listView.Items.Count - 1);
        }
        var item = new ListViewItem(e.Message);
        // For a DateTime, "G" gives the short date together with the time of day.
        item.SubItems.Add(new ListViewItem.ListViewSubItem(item, e.TimeStamp.ToString("G")));
        item.SubItems.Add(new ListViewItem.ListViewSubItem(item, e.Name));
        if (e.Level != null)
        {
          // Items whose level name plus ".ico" is not a key in the image list get no icon.
          if (m_listView.SmallImageList?.Images.ContainsKey(e.Level.Name + ".ico") ?? false)
            item.ImageKey = e.Level.Name + ".ico";
        }
        this.m_listView.Items.Insert(0, item);
      }
      catch(Exception ex)
      {
        // A failure while building or inserting the row is written to the debug log, and that
        // message is not shown.
        _logger.Debug(ex);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogMessagesView));
      this.m_listView = new System.Windows.Forms.ListView();
      this.m_colMessage = new System.Windows.Forms.ColumnHeader();
      this.m_colTimeStamp = new System.Windows.Forms.ColumnHeader();
      this.m_colLogger = new System.Windows.Forms.ColumnHeader();
      this.m_imageList = new System.Windows.Forms.ImageList();
      this.SuspendLayout();
      // 
      // listView
      // 
      this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colMessage,
            this.m_colTimeStamp,
            this.m_colLogger});
      this.m_listView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_listView.FullRowSelect = true;
      this.m_listView.GridLines = true;
      this.m_listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.m_listView.LargeImageList = this.m_imageList;
      this.m_listView.Location = new System.Drawing.Point(0, 0);
      this.m_listView.MultiSelect = false;
      this.m_listView.Name = "listView";
      this.m_listView.ShowGroups = false;
      this.m_listView.Size = new System.Drawing.Size(788, 462);
      this.m_listView.SmallImageList = this.m_imageList;
      this.m_listView.TabIndex = 0;
      this.m_listView.UseCompatibleStateImageBehavior = false;
      this.m_listView.View = System.Windows.Forms.View.Details;
      // 
      // m_colMessage
      // 
      this.m_colMessage.Text = "message";
      this.m_colMessage.Width = 378;
      // 
      // m_colTimeStamp
      // 
      this.m_colTimeStamp.Text = "TimeStamp";
      this.m_colTimeStamp.Width = 205;
      // 
      // m_colLogger
      // 
      this.m_colLogger.Text = "Logger";
      this.m_colLogger.Width = 193;
      // 
      // m_imageList
      // 
      this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
      this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
      this.m_imageList.Images.SetKeyName(0, "Debug.ico");
      this.m_imageList.Images.SetKeyName(1, "Error.ico");
      this.m_imageList.Images.SetKeyName(2, "Fatal.ico");
      this.m_imageList.Images.SetKeyName(3, "Info.ico");
      this.m_imageList.Images.SetKeyName(4, "Trace.ico");
      this.m_imageList.Images.SetKeyName(5, "Warn.ico");
      // 
      // LogMessageView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_listView);
      this.Name = "LogMessageView";
      this.Size = new System.Drawing.Size(788, 462);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Shared by all instances and used only for the debug entry written when a message cannot be
    /// added.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger("LogMessagesView");
  }
}
