/*
 * Holds an ordered list of character-array lines, filled one at a time or with every chunk from an
 * IChunkBuffer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App{ 
/// <summary>
/// Reading an index at or past Count returns null instead of throwing; the setter has no such
/// check.
/// </summary>
internal class LineBuffer{public int Count
{get{return lines.Count;}}internal char[] this[int index]{get{if(index>=this.Count){return null;}else {return lines[index];}}set{lines[index]=value;}
}internal int AddLines(IChunkBuffer buffer){System.Collections.Generic.IList<char[]> chunks=buffer.GetChunks();foreach(char[] chunk in chunks){lines.Add(chunk);}return chunks.Count;}internal void
 Add(char[] line){lines.Add(line);}internal void Clear(){lines.Clear();}private System.Collections.Generic.List<char[]> lines=new System.Collections.Generic
.List<char[]>();}}
