// Stand-in for WpfAnimatedGif: the attached behaviour that shows an animated GIF in a WPF image, frame after frame.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

[assembly: XmlnsDefinition("http://wpfanimatedgif.codeplex.com", "WpfAnimatedGif")]

namespace WpfAnimatedGif
{
	public static class ImageBehavior
	{
		private static readonly TimeSpan DefaultFrameDelay = TimeSpan.FromMilliseconds(100.0);

		public static readonly DependencyProperty AnimatedSourceProperty = DependencyProperty.RegisterAttached("AnimatedSource", typeof(ImageSource), typeof(ImageBehavior), new PropertyMetadata(null, OnAnimatedSourceChanged));

		public static ImageSource GetAnimatedSource(Image image)
		{
			return (ImageSource)image.GetValue(AnimatedSourceProperty);
		}

		public static void SetAnimatedSource(Image image, ImageSource value)
		{
			image.SetValue(AnimatedSourceProperty, value);
		}

		private static void OnAnimatedSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (!(d is Image image))
			{
				return;
			}
			image.BeginAnimation(Image.SourceProperty, null);
			ImageSource source = e.NewValue as ImageSource;
			image.Source = source;
			BitmapDecoder decoder = GetDecoder(source);
			if (decoder == null || decoder.Frames.Count < 2)
			{
				return;
			}
			ObjectAnimationUsingKeyFrames animation = new ObjectAnimationUsingKeyFrames();
			TimeSpan time = TimeSpan.Zero;
			foreach (BitmapFrame frame in decoder.Frames)
			{
				animation.KeyFrames.Add(new DiscreteObjectKeyFrame(frame, KeyTime.FromTimeSpan(time)));
				time += GetFrameDelay(frame);
			}
			animation.Duration = time;
			animation.RepeatBehavior = RepeatBehavior.Forever;
			image.BeginAnimation(Image.SourceProperty, animation);
		}

		private static BitmapDecoder GetDecoder(ImageSource source)
		{
			try
			{
				if (source is BitmapFrame bitmapFrame)
				{
					return bitmapFrame.Decoder;
				}
				if (source is BitmapImage bitmapImage && bitmapImage.UriSource != null)
				{
					Uri uri = bitmapImage.UriSource.IsAbsoluteUri ? bitmapImage.UriSource : new Uri(bitmapImage.BaseUri ?? new Uri("pack://application:,,,/"), bitmapImage.UriSource);
					return BitmapDecoder.Create(uri, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
				}
			}
			catch (Exception)
			{
			}
			return null;
		}

		private static TimeSpan GetFrameDelay(BitmapFrame frame)
		{
			try
			{
				if (frame.Metadata is BitmapMetadata metadata && metadata.ContainsQuery("/grctlext/Delay") && metadata.GetQuery("/grctlext/Delay") is ushort delay && delay > 0)
				{
					return TimeSpan.FromMilliseconds(delay * 10);
				}
			}
			catch (Exception)
			{
			}
			return DefaultFrameDelay;
		}
	}
}
