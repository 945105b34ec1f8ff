namespace ch.AlraBex.Lantaria.Client.EventViewer.Events.Tray;

using System;
using System.Drawing;
using System.Drawing.Imaging;

using ch.AlraBex.Lantaria.Client.EventViewer.Events.Tray.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

public abstract class TrayEvent
  {
    #region Constants

    /// <summary>
    /// Width and height in pixels that tray icons are scaled to.
    /// </summary>
    protected const int IMAGE_SIZE = 32;

    #endregion

    #region Properties

    /// <summary>
    /// Gets the title.
    /// </summary>
    /// <value>The title.</value>
    public abstract string Title
      { get; }

    /// <summary>
    /// Gets the description.
    /// </summary>
    /// <value>The description.</value>
    public abstract string Description
      { get; }

    /// <summary>
    /// Gets the image to display.
    /// </summary>
    /// <value>The image.</value>
    public abstract Image Image
      { get; }

    public abstract EventSeverity Severity
      { get; }

    public ILantariaEventItemIdentifier Id
      {
        get;
        set;
      }

    public bool IsPersistent
      {
        get;
        set;
      }

    #endregion

    protected TrayEvent(ILantariaEventItem lantariaEvent)
      {
        // Runs before any derived constructor body, so Id and IsPersistent are ready when
        // subclasses parse their own fields.
        ParseBase(lantariaEvent);
      }

    public static TrayEvent Create(ILantariaEventItem eventItem)
      {
        // Unregistered event types throw rather than return null, so callers never receive a null
        // notification.
        if (!TrayEventFactoryManager.TryGetFactory(eventItem, out var eventFactory))
          {
            throw new ArgumentException("Unknown event type", nameof(eventItem));
          }

        return eventFactory.CreateTrayEvent(eventItem);
      }

    public override bool Equals(object obj)
      {
        if (obj is null) return false;
        if (ReferenceEquals(this, obj)) return true;

        return obj is TrayEvent other && Equals(other);
      }

    public override int GetHashCode()
      {
        // Hashes on Id alone to agree with Equals, so two notifications for the same event collide
        // in sets and dictionaries; Id must be set before hashing, which the constructor does.
        return Id.GetHashCode();
      }

    public static bool operator ==(TrayEvent left, TrayEvent right)
      {
        // Static object.Equals handles null on either side, then calls the virtual Equals on the
        // left operand.
        return Equals(left, right);
      }

    public static bool operator !=(TrayEvent left, TrayEvent right)
      {
        return !Equals(left, right);
      }

    protected Image ResizeImage(Image sourceImage, int newWidth, int newHeight)
      {
        const PixelFormat pixelFormat = PixelFormat.Format32bppArgb;

        // Create a new Bitmap with the specified width and height and a 32-bit ARGB pixel format
        Bitmap resizedImage = new(newWidth, newHeight, pixelFormat);

        // Copying the source DPI keeps DrawImage from rescaling by resolution, so the pixel
        // rectangle maps one to one.
        resizedImage.SetResolution(sourceImage.HorizontalResolution, sourceImage.VerticalResolution);

        var graphics = Graphics.FromImage(resizedImage);

        // First clear in color transparent
        graphics.Clear(Color.Transparent);

        // Set the interpolation mode to HighQualityBicubic for better quality
        graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

        // Draw the original image onto the new Bitmap, resizing it in the process
        graphics.DrawImage(sourceImage, new Rectangle(0, 0, newWidth, newHeight), new Rectangle(0, 0, sourceImage.Width, sourceImage.Height), GraphicsUnit.Pixel);

        // Dispose the Graphics object as we are done with it
        graphics.Dispose();

        return resizedImage;
      }

    protected bool Equals(TrayEvent other)
      {
        // Identity is the event identifier, not title or severity, so a re-sent event with changed
        // text still counts as the same notification.
        return Equals(Id, other.Id);
      }

    protected void ParseBase(ILantariaEventItem eventItem)
      {
        Id = eventItem.Identifier;

        // Only events that still await acknowledgement stay open; unacknowledgeable or already
        // acknowledged events are transient.
        IsPersistent = eventItem.IsAcknowledgeable && !eventItem.Acknowledged;
      }
  }
