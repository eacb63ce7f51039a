/*
 * Feeds an in-memory string to a MessageSplitter on a background thread, offering the same polling
 * calls as FileReadJob.
 */
using System.Collections.Generic;
using System.Threading;

namespace App
{
	public class TextReadJob : IChunkBuffer
	{		
		private int progress;
		private MessageSplitter splitter = new MessageSplitter();
		private string text;
		private bool finished = false;

		public TextReadJob(string text)
		{
			this.text = text;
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

		private void ReadAll()
		{
			// The whole text goes in one Feed, so progress jumps from 0 to 100, and GetChunks
			// flushes leftovers only once finished is set.
			char[] chars = text.ToCharArray();
			splitter.Feed(chars, chars.Length);
			progress = 100;
			finished = true;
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
