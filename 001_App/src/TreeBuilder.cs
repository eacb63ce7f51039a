namespace App
{
	/// <summary>
	/// Holds a message's text and keys and maps cursor positions and numeric choices to the
	/// selection pipeline.
	/// </summary>
	internal class TreeBuilder : ILayout, IItem
	{
		private int priority;
		private char[] keys;
		private char[] code;
		private Selection.EntryKind category;

		private Pipeline pipeline;

		private System.TimeSpan duration;

		public int Priority()
		{
			return priority;
		}

		public void Priority(int value)
		{
			priority = value;
		}

		public char[] Keys()
		{
			return keys;
		}

		public void SetKeys(char[] value)
		{
			keys = value;
		}

		public char[] Code()
		{
			return code;
		}

		public void Code(char[] value)
		{
			code = value;
		}

		/// <summary>
		/// Each call parses a new tree, so the result is not cached.
		/// </summary>
		public RecordTree Source()
		{
			if (this.Code() != null)
			{
				return new RecordTree(this.Code());
			}
			return null;
		}

		public RecordTree Header()
		{
			if (this.Keys() != null)
			{
				return new RecordTree(this.Keys());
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

		public Pipeline Footer()
		{
			return pipeline;
		}

		public void Footer(Pipeline value)
		{
			pipeline = value;
		}

		/// <summary>
		/// Row offsets assume one separator character between rendered entries, so offset advances
		/// by label length plus 1.
		/// </summary>
		public System.Collections.Generic.IList<NamedNode> Rows()
		{
			System.Collections.Generic.List<NamedNode> rows = new System.Collections.Generic.List<NamedNode>();
			int offset = 0;
			foreach (IndentedNode entry in this.Header().CollectEntries())
			{
				NamedNode row = new NamedNode(entry, offset);
				rows.Add(row);
				offset += entry.Label().Length + 1;
			}
			return rows;
		}

		/// <summary>
		/// Walks the levels from segment down to subcomponent and stops at the first element that
		/// contains the position; deeper levels are reset to null as each level is matched.
		/// </summary>
		public void Resize(int position)
		{
			TreeBuilder builder = this; 
			Pipeline selection = builder.Footer();
			selection.Head(null);
			foreach (NamedNode row in builder.Rows())
			{
				// Bounds are inclusive at both ends, so a position on the separator after an
				// element still selects that element.
				if (position >= row.Index() && position <= row.Index() + row.Total())
				{
					selection.Head(row);
					selection.Primary(null);
					foreach (SegmentNode field in row.Members())
					{
						if (position >= field.Index() && position <= field.Index() + field.Total())
						{
							selection.Primary(field);
							selection.Secondary(null);
							foreach (SegmentNode repeat in field.Members())
							{
								if (position >= repeat.Index() && position <= repeat.Index() + repeat.Total())
								{
									selection.Secondary(repeat);
									selection.Tertiary(null);
									foreach (SegmentNode component in repeat.Members())
									{
										if (position >= component.Index() && position <= component.Index() + component.Total())
										{
											selection.Tertiary(component);
											selection.Quaternary(null);
											foreach (SegmentNode subcomponent in component.Members())
											{
												if (position >= subcomponent.Index() && position <= subcomponent.Index() + subcomponent.Total())
												{
													selection.Quaternary(subcomponent);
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
		internal void SelectByName(string name)
		{
			foreach (NamedNode row in Rows())
			{
				if (row.Entry().Path().Equals(name))
				{
					this.Footer().Head(row);
					// Follows first children down through the levels; an element without children
					// makes Previous return null and the next call throws.
					this.Footer().Primary(row.Previous());
					this.Footer().Secondary(row.Previous().Previous());
					this.Footer().Tertiary(row.Previous().Previous().Previous());
					this.Footer().Quaternary(row.Previous().Previous().Previous().Previous());
					return;
				}
			}
		}
		internal void SelectChild(int number)
		{
			if (this.Footer().Head() == null)
			{
				return;
			}
			int index = 0;
			foreach (SegmentNode child in this.Footer().Head().Members())
			{
				// Every child is checked but only the one whose index matches is selected; an
				// index out of range changes nothing.
				if (number == index++)
				{
					this.Footer().Primary(child);
					this.Footer().Secondary(child.Previous());
					this.Footer().Tertiary(child.Previous().Previous());
					this.Footer().Quaternary(child.Previous().Previous().Previous());
				}
			}
		}
		internal void SelectPeer(int number)
		{
			if (this.Footer().Primary() == null)
			{
				return;
			}
			int index = 0;
			foreach (SegmentNode child in this.Footer().Primary().Members())
			{
				if (number == index++)
				{
					this.Footer().Secondary(child);
					this.Footer().Tertiary(child.Previous());
					this.Footer().Quaternary(child.Previous().Previous());
				}
			}
		}
		internal void SelectLeaf(int number)
		{
			if (this.Footer().Secondary() == null)
			{
				return;
			}
			int index = 0;
			foreach (SegmentNode child in this.Footer().Secondary().Members())
			{
				if (number == index++)
				{
					this.Footer().Tertiary(child);
					this.Footer().Quaternary(child.Previous());
				}
			}
		}
		internal void SelectItem(int number)
		{
			if (this.Footer().Tertiary() == null)
			{
				return;
			}
			int index = 0;
			foreach (SegmentNode child in this.Footer().Tertiary().Members())
			{
				if (number == index++)
				{
					this.Footer().Quaternary(child);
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
		/// Clears the message text and category but keeps the keys, priority and duration.
		/// </summary>
		internal void Reset()
		{
			this.Code(null);
			this.Category(Selection.EntryKind.Idle);
		}
	}
}
