using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace App
{	
	/// <summary>
	/// Reads files on a background thread and feeds them to a splitter; callers poll Progress,
	/// IsEmpty and GetChunks.
	/// </summary>
	public class FileReadJob : IChunkBuffer
	{
		private readonly int chunkSize = 16384;

		private int progress;
		private long readLength;
		private MessageSplitter splitter = new MessageSplitter();
		private string[] files;
		private bool finished = false;

		public FileReadJob(string[] paths)
		{
			files = paths;
		}

		public int Progress()
		{
			return progress;
		}

		public int MessageTotal()
		{
			return splitter.MessageTotal();
		}

		public void Start()
		{
			new Thread(ReadAll).Start();
		}

		/// <summary>
		/// Sums every file length first so progress can be scaled against the whole batch.
		/// </summary>
		private void ReadAll()
		{
			long total = 0;
			foreach (string path in files)
			{
				FileInfo info = new FileInfo(path);
				if (info.Exists)
				{
					total += info.Length;
				}
			}
			foreach (string file in files)
			{
				// A file that is missing or cannot be read is skipped; the others are still read.
				try
				{
					ReadFile(file, total);
				}
				catch (IOException)
				{
				}
				catch (System.UnauthorizedAccessException)
				{
				}
			}
			// Set only after every file is read; until then GetChunks keeps back the partial last
			// message.
			finished = true;
		}

		public void ReadFile(string path, long totalLength)
		{
			// FileShare.ReadWrite lets the file be read while another process still has it open
			// for writing.
			using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), Encoding.GetEncoding(TextResources.StringTable.Text63())))
			{
				char[] chunk = new char[chunkSize];
				int read = reader.Read(chunk, 0, chunkSize);
				if (read == 0)
				{
					progress = 100;
					return;
				}
				do
				{
					splitter.Feed(chunk, read);
					readLength += read;
					read = reader.Read(chunk, 0, chunkSize);
					// Scales by all that the batch has read so far.
					progress = (int)(readLength * 100 / totalLength);
				} while (read > 0);
			}
		}

		public bool IsEmpty()
		{
			return finished && splitter.QueuedMessages() == 0;
		}

		public IList<char[]> GetChunks()
		{
			return splitter.Drain(finished);
		}
	}
}
