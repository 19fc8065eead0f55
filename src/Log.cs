using System;
using System.Windows.Forms;

namespace DareMusicFixer
{
	/// <summary>
	/// Static front over a single text box. Each new Log replaces the shared instance, so one must
	/// be constructed before any static method is called.
	/// </summary>
	public class Log
	{
		private TextBox logBox;
		private static Log instance;

		private delegate void LogDelegate(string s);
		private delegate void LogClearDelegate();

		/// <summary>
		/// Create an instance of a log.
		/// </summary>
		/// <param name="box">Textbox to write to</param>
		public Log( TextBox box )
		{
			logBox = box;

			
			instance = this;
		}

		/// <summary>
		/// Write text to the log.
		/// </summary>
		/// <param name="s">text to write</param>
		public static void Write( string s )
		{
			instance.LogWrite(s);
		}

		/// <summary>
		/// Write text to the log and start on a newline.
		/// </summary>
		/// <param name="s">text to write</param>
		public static void WriteLine( string s )
		{
			Write(s + Environment.NewLine);
		}

		/// <summary>
		/// Write a line of dashes to the log.
		/// </summary>
		public static void WriteBreak()
		{
			WriteLine("----------------------------------------");
		}

		/// <summary>
		/// Clear the log
		/// </summary>
		public static void Clear()
		{
			instance.LogClear();
		}

		private void LogClear()
		{
			// Calls from other threads are passed to the UI thread. Invoke blocks until the text
			// box is updated.
			if (logBox.InvokeRequired)
			{
				LogClearDelegate d = new LogClearDelegate(LogClear);
				logBox.Invoke(d);
			}
			else
			{
				logBox.Clear();
			}
		}

		private void LogWrite(string s)
		{
			if (logBox.InvokeRequired)
			{
				LogDelegate d = new LogDelegate(LogWrite);
				logBox.Invoke(d, new object[] {s});
			}
			else
			{
				logBox.AppendText(s);
			}
		}
	}
}
