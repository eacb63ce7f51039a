/*
 * Cuts a character stream into messages that may arrive split across any number of Feed calls.
 * While idle it scans for a three-character header (two capitals, then a capital or digit)
 * followed by '|'. It then collects that segment up to a line break and ends it with '\r'. A
 * header reading M, S, H commits the buffered message before starting a new one. Commit keeps only
 * text that begins with those letters, counting and queuing it under a lock for Drain.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace App
{ 
	internal class MessageSplitter
	{		
		private Queue<char[]> queue = new Queue<char[]>();
		private StringBuilder buffer = new StringBuilder();
		private char[] header = new char[3];
		private enum HeaderState
		{
			Other,
			Start,
			Second,
			Third,
			Complete
		}
		private HeaderState headerState = HeaderState.Start;

		private LineState lineState;

		/// <summary>
		/// Last non-header character seen before a header. A bracket or vertical tab here selects a
		/// matching closing terminator for the segment that follows.
		/// </summary>
		private char opener = ' ';

		private int total = 0;

		/// <summary>
		/// When a segment ends with this character just before a line break, the character is
		/// dropped and the message is committed at once. With '\r', the line-break test in
		/// Collecting fires first, so Quoted is never entered.
		/// </summary>
		private char terminator = '\r';

		public void Feed(char[] chars, int count)
		{
			int start = 0;
			char c;
			for (int i = 0; i < count; i++)
			{
				c = chars[i];
				if (lineState == LineState.Collecting)
				{
					if (c == '\r' || c == '\n')
					{
						buffer.Append(chars, start, i - start).Append('\r');
						lineState = LineState.Idle;
						headerState = HeaderState.Start;
					}
					else if (c == terminator)
					{
						lineState = LineState.Quoted;
					}
				}
				else if (lineState == LineState.Quoted)
				{
					if (c == '\r' || c == '\n')
					{
						buffer.Append(chars, start, i - start);
						buffer.Remove(buffer.Length - 1, 1).Append('\r');
						Commit(buffer);
						lineState = LineState.Idle;
						headerState = HeaderState.Start;
					}
					else
					{
						// Any character after the terminator other than a line break shows the
						// terminator was inside the text, so collection goes on.
						lineState = LineState.Collecting;
					}
				}
				else
				{
					if (char.IsUpper(c))
					{
						switch (headerState)
						{
							case HeaderState.Start:
								headerState = HeaderState.Second;
								header[0] = c;
								break;
							case HeaderState.Second:
								headerState = HeaderState.Third;
								header[1] = c;
								break;
							case HeaderState.Third:
								headerState = HeaderState.Complete;
								header[2] = c;
								break;
							default:
								headerState = HeaderState.Other;
								break;
						}
						continue;
					}


					if (char.IsNumber(c))
					{
						if (headerState == HeaderState.Third)
						{
							headerState = HeaderState.Complete;
							header[2] = c;
						}
						else
						{
							headerState = HeaderState.Other;
						}
						continue;
					}


					if (c == '|')
					{
						if (headerState != HeaderState.Complete)
						{
							headerState = HeaderState.Other;
							continue;
						}

						if (header[0] == 'M' && header[1] == 'S' && header[2] == 'H' && buffer.Length > 3)
						{
							Commit(buffer);
						}

						buffer.Append(header);
						// Collection starts at the '|', because the header letters were appended
						// just above. Text from here is copied only when the line ends or the
						// chunk runs out.
						start = i;
						lineState = LineState.Collecting;

						switch (opener)
						{
							case '<':
								terminator = '>';
								break;
							case '{':
								terminator = '}';
								break;
							case '[':
								terminator = ']';
								break;
							case '(':
								terminator = ')';
								break;
							case '\v':
								terminator = '\x1c';
								break;
							default:
								terminator = '\r';
								break;
						}
						continue;
					}


					switch (headerState)
					{
						case HeaderState.Other:
						case HeaderState.Start:
							opener = c;
							headerState = HeaderState.Start;
							break;
						default:
							headerState = HeaderState.Other;
							break;
					}
				}
			}
			// Carries the unfinished line, with a terminator that ends the chunk, into the buffer so
			// the next Feed can continue it.
			if (lineState == LineState.Collecting || lineState == LineState.Quoted)
			{
				buffer.Append(chars, start, count - start);
			}
		}

        private enum LineState
        {
            Idle,
            Collecting,
            Quoted
        }

        private void Commit(StringBuilder text)
		{
			char[] message = new char[text.Length];
			text.CopyTo(0, message, 0, text.Length);
			if (message[0] == 'M' && message[1] == 'S' && message[2] == 'H')
			{
				lock (queue)
				{
					total++;
					queue.Enqueue(message);
				}
			}
			text.Length = 0;
		}

		public int MessageTotal()
		{
			return total;
		}

		public int QueuedMessages()
		{
			return queue.Count;
		}

		public IList<char[]> Drain(bool flush)
		{
			// Flushing commits whatever is left in the buffer. Otherwise queued messages are
			// handed out only once more than 100 have built up, so a caller gets either nothing or
			// a batch.
			if (buffer.Length > 4 & flush)
			{
				Commit(buffer);
			}
			IList<char[]> result = new List<char[]>();
			if (queue.Count > 100 | flush)
			{
				lock (queue)
				{
					while (queue.Count > 0)
					{
						result.Add(queue.Dequeue());
					}
				}
			}
			return result;
		}
	}
}
