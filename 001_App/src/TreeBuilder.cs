/*
 * Keeps one message's text and its reply as character arrays, parsing a fresh RecordTree on each
 * Message or Reply call. Rows lays the message's segments out as NamedNode trees with offsets. The
 * Select methods fill the shared Pipeline from segment down to subcomponent, by cursor position,
 * by segment path or by a numeric choice at one level. Because Rows reparses every time, each
 * select works on newly built nodes.
 */
namespace App
{
	/// <summary>
	/// Holds a message's text and its reply and maps cursor positions and numeric choices to the
	/// selection pipeline.
	/// </summary>
	internal class TreeBuilder : ILayout, IItem
	{
		private int index;
		private char[] messageText;
		private char[] replyText;
		private Selection.EntryKind category;

		private Pipeline pipeline;

		private System.TimeSpan duration;

		public int Index()
		{
			return index;
		}

		public void Index(int value)
		{
			index = value;
		}

		public char[] MessageText()
		{
			return messageText;
		}

		public void SetMessageText(char[] value)
		{
			messageText = value;
		}

		public char[] ReplyText()
		{
			return replyText;
		}

		public void ReplyText(char[] value)
		{
			replyText = value;
		}

		public RecordTree Reply()
		{
			if (this.ReplyText() != null)
			{
				return new RecordTree(this.ReplyText());
			}
			return null;
		}

		public RecordTree Message()
		{
			if (this.MessageText() != null)
			{
				return new RecordTree(this.MessageText());
			}
			return null;
		}

		public Selection.EntryKind Category()
		{
			return category;
		}

		public void Category(Selection.EntryKind value)
		{
			category = value;
		}

		public Pipeline Path()
		{
			return pipeline;
		}

		public void Path(Pipeline value)
		{
			pipeline = value;
		}

		public System.Collections.Generic.IList<NamedNode> Rows()
		{
			System.Collections.Generic.List<NamedNode> rows = new System.Collections.Generic.List<NamedNode>();
			// Offsets assume one character between segments: segments of length 10 and 5 start at
			// 0 and 11.
			int offset = 0;
			foreach (IndentedNode entry in this.Message().CollectEntries())
			{
				NamedNode row = new NamedNode(entry, offset);
				rows.Add(row);
				offset += entry.Label().Length + 1;
			}
			return rows;
		}

		/// <summary>
		/// Bounds are inclusive at both ends, so the position just past an element, where its
		/// separator sits, still selects it, and the first match at each level wins. Each level
		/// found is set and the next level nulled before it is searched. When no row matches,
		/// Segment stays null.
		/// </summary>
		public void SelectAt(int position)
		{
			Pipeline selection = this.Path();
			selection.Segment(null);
			foreach (NamedNode row in this.Rows())
			{
				if (position >= row.Offset() && position <= row.Offset() + row.Length())
				{
					selection.Segment(row);
					selection.Field(null);
					foreach (SegmentNode field in row.Members())
					{
						if (position >= field.Offset() && position <= field.Offset() + field.Length())
						{
							selection.Field(field);
							selection.Repetition(null);
							foreach (SegmentNode repeat in field.Members())
							{
								if (position >= repeat.Offset() && position <= repeat.Offset() + repeat.Length())
								{
									selection.Repetition(repeat);
									selection.Component(null);
									foreach (SegmentNode component in repeat.Members())
									{
										if (position >= component.Offset() && position <= component.Offset() + component.Length())
										{
											selection.Component(component);
											selection.Subcomponent(null);
											foreach (SegmentNode subcomponent in component.Members())
											{
												if (position >= subcomponent.Offset() && position <= subcomponent.Offset() + subcomponent.Length())
												{
													selection.Subcomponent(subcomponent);
													return;
												}
											}
											return;
										}
									}
									return;
								}
							}
							return;
						}
					}
					return;
				}
			}
		}
		/// <summary>
		/// name is compared with IndentedNode.Path, the title-and-occurrence key text. With no
		/// matching row, the pipeline is left as it was.
		/// </summary>
		internal void SelectByName(string name)
		{
			foreach (NamedNode row in Rows())
			{
				if (row.Entry().Path().Equals(name))
				{
					this.Path().Segment(row);
					// Follows first children down through the levels; an element without children
					// makes FirstMember return null and the next call throws.
					this.Path().Field(row.FirstMember());
					this.Path().Repetition(row.FirstMember().FirstMember());
					this.Path().Component(row.FirstMember().FirstMember().FirstMember());
					this.Path().Subcomponent(row.FirstMember().FirstMember().FirstMember().FirstMember());
					return;
				}
			}
		}
		/// <summary>
		/// number is a zero-based position in the segment's members, not their Number label. Lower
		/// levels are filled with first children, and an out-of-range number changes nothing.
		/// </summary>
		internal void SelectField(int number)
		{
			if (this.Path().Segment() == null)
			{
				return;
			}
			int index = 0;
			foreach (SegmentNode child in this.Path().Segment().Members())
			{
				if (number == index++)
				{
					this.Path().Field(child);
					this.Path().Repetition(child.FirstMember());
					this.Path().Component(child.FirstMember().FirstMember());
					this.Path().Subcomponent(child.FirstMember().FirstMember().FirstMember());
				}
			}
		}
		/// <summary>
		/// Works like SelectField one level down: position 0 is the first repetition, whose Number
		/// label is "1" because levels below a segment are numbered from 1.
		/// </summary>
		internal void SelectRepetition(int number)
		{
			if (this.Path().Field() == null)
			{
				return;
			}
			int index = 0;
			foreach (SegmentNode child in this.Path().Field().Members())
			{
				if (number == index++)
				{
					this.Path().Repetition(child);
					this.Path().Component(child.FirstMember());
					this.Path().Subcomponent(child.FirstMember().FirstMember());
				}
			}
		}
		internal void SelectComponent(int number)
		{
			if (this.Path().Repetition() == null)
			{
				return;
			}
			int index = 0;
			foreach (SegmentNode child in this.Path().Repetition().Members())
			{
				if (number == index++)
				{
					this.Path().Component(child);
					this.Path().Subcomponent(child.FirstMember());
				}
			}
		}
		/// <summary>
		/// Does nothing unless a component is selected; a matching position replaces only the
		/// subcomponent.
		/// </summary>
		internal void SelectSubcomponent(int number)
		{
			if (this.Path().Component() == null)
			{
				return;
			}
			int index = 0;
			foreach (SegmentNode child in this.Path().Component().Members())
			{
				if (number == index++)
				{
					this.Path().Subcomponent(child);
				}
			}
		}
		public System.TimeSpan Duration()
		{
			return duration;
		}
		public void Duration(System.TimeSpan value)
		{
			duration = value;
		}
		/// <summary>
		/// Clears the reply text and category but keeps the message text, index and duration.
		/// </summary>
		internal void Reset()
		{
			this.ReplyText(null);
			this.Category(Selection.EntryKind.Idle);
		}
	}
}
