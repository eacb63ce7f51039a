using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App;

namespace App{ 
/// <summary>
/// The cursor mapping treats each row as starting at the running sum of the previous labels'
/// lengths plus one separator. For example, labels of length 5 and 7 give rows starting at offsets
/// 0 and 6.
/// </summary>
public class ItemNavigator : ILayout{private RecordTree header;private Pipeline footer;public RecordTree Header(){return header;}public ItemNavigator(RecordTree tree){header=tree;}public Pipeline Footer(){return footer;}public void Footer(Pipeline value){footer=value;}public System.Collections.Generic
.IList<NamedNode> Rows(){System.Collections.Generic.List<NamedNode> rows=new System.Collections.Generic.List<NamedNode>();int offset=0;foreach(IndentedNode node in this.Header().CollectEntries()){NamedNode
 row=new NamedNode(node,offset);rows.Add(row);offset+=node.Label().Length+1;}return rows;}public void Resize(int position){this.Footer().Head(null);foreach(NamedNode row in Rows()){if(position>=row.Index()
&&position<=row.Index()+row.Total()){this.Footer().Head(row);this.Footer().Primary(null);foreach(SegmentNode first in row.Members()){if(position>=first.Index()&&position<=first.Index()+first.Total()){this.Footer().Primary(first);this.Footer().Secondary(null);foreach(SegmentNode second in first.Members())
{if(position>=second.Index()&&position<=second.Index()+second.Total()){this.Footer().Secondary(second);this.Footer().Tertiary(null);foreach(SegmentNode third in second.Members()){if(position>=third.Index()&&position<=third.Index()+third.Total()){this.Footer().Tertiary(third);this.Footer().Quaternary(null);foreach(SegmentNode fourth in third.Members()){if(position>=fourth.Index()&&position<=fourth.Index()+fourth.Total()){this.Footer().Quaternary(fourth);return;}}return;}}return;}}return;}}return;}}}internal
 void SelectByName(string name){foreach(NamedNode row in Rows()){if(row.Entry().Path().Equals(name)){this.Footer().Head(row);this.Footer().Primary(row.Previous());this.Footer().Secondary(row.Previous().Previous());this.Footer().Tertiary(row.Previous().Previous().Previous());this.Footer().Quaternary(row.Previous().Previous().Previous().Previous());return;}}}internal void SelectLine(int index){if(this.Footer().Head()==null){return;}int current=0;foreach(SegmentNode node
 in this.Footer().Head().Members()){if(index==current++){this.Footer().Primary(node);this.Footer().Secondary(node.Previous());this.Footer().Tertiary(node.Previous().Previous());this.Footer().Quaternary(node.Previous().Previous().Previous());}}}internal
 void SelectSegment(int index){if(this.Footer().Primary()==null){return;}int current=0;foreach(SegmentNode node in this.Footer().Primary().Members()){if(index==current++){this.Footer().Secondary(node);this.Footer().Tertiary(node.Previous());this.Footer().Quaternary(node.Previous().Previous());}}}internal void SelectWord(int index){if(this.Footer().Secondary()==null){return;}int current=0;foreach(SegmentNode node in this.Footer().Secondary().Members()){
// The Select methods only update levels below the given starting node, and they return without
// changes when the parent level is null. An index past the end of the members leaves the current
// selection unchanged.
if(index==current++){this.Footer().Tertiary(node);this.Footer().Quaternary(node.Previous());}}}internal void SelectChar(int index){if(this.Footer().Tertiary()==null){return;}int current=0;foreach(SegmentNode node in this.Footer().Tertiary().Members()){if(index==current++)
{this.Footer().Quaternary(node);}}}internal void Extend(IToken token){if(token==null||token.Prefix()==null){return;}if(token.Context().Depth==1){this.Footer().Primary(token);this.Footer().Secondary(this.Footer().Primary().Previous());this.Footer().Tertiary(this.Footer().Secondary().Previous());this.Footer().Quaternary(this.Footer().Tertiary().Previous());return;}else if(token.Context().Depth==2){this.Footer().Secondary(token);this.Footer().Tertiary(this.Footer().Secondary()
.Previous());this.Footer().Quaternary(this.Footer().Tertiary().Previous());this.Footer().Primary(this.Footer().Secondary().Root());return;}else if(token.Context().Depth==3){this.Footer().Tertiary(token);this.Footer().Quaternary(this.Footer().Tertiary()
.Previous());this.Footer().Secondary(this.Footer().Tertiary().Root());this.Footer().Primary(this.Footer().Secondary().Root());return;}else if(token.Context().Depth==4){this.Footer().Quaternary(token);this.Footer().Tertiary(this.Footer().Quaternary()
.Root());this.Footer().Secondary(this.Footer().Tertiary().Root());this.Footer().Primary(this.Footer().Secondary().Root());return;}else{throw new Exception(TextResources.StringTable.Text228() + token.Suffix() + TextResources.StringTable.Text54() + token.ToString
() + TextResources.StringTable.Text229());}}}}
