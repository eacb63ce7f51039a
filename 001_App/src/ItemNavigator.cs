/*
 * Maps a position in a message's flattened text, a row name, a child index or a token onto a
 * five-level selection (segment, field, repetition, component, subcomponent) kept in a Pipeline. A
 * Pipeline must be assigned through Path before any Select method runs. Rows rebuilds the row list
 * from the RecordTree on every call and gives each row its starting offset in the joined text.
 * Most Select methods set the chosen level and fill the levels below it with first members.
 * SelectAt instead clears the next level down as it descends, and SelectToken also fills the
 * levels above through Parent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App;

namespace App{ 
/// <summary>
/// Rows adds one character between rows, so labels of length 3 and 5 get offsets 0 and 4. SelectAt
/// tests Offset() through Offset()+Length() inclusive at each level. The first match in member
/// order wins, so a position equal to one node's end and the next node's start picks the earlier
/// node. Each match sets its level and clears only the level directly below before descending. The
/// method returns at the first level where no member matches.
/// </summary>
public class ItemNavigator : ILayout{private RecordTree message;private Pipeline path;public RecordTree Message(){return message;}public ItemNavigator(RecordTree tree){message=tree;}public Pipeline Path(){return path;}public void Path(Pipeline value){path=value;}public System.Collections.Generic
.IList<NamedNode> Rows(){System.Collections.Generic.List<NamedNode> rows=new System.Collections.Generic.List<NamedNode>();int offset=0;foreach(IndentedNode node in this.Message().CollectEntries()){NamedNode
 row=new NamedNode(node,offset);rows.Add(row);offset+=node.Label().Length+1;}return rows;}public void SelectAt(int position){this.Path().Segment(null);foreach(NamedNode row in Rows()){if(position>=row.Offset()
&&position<=row.Offset()+row.Length()){this.Path().Segment(row);this.Path().Field(null);foreach(SegmentNode first in row.Members()){if(position>=first.Offset()&&position<=first.Offset()+first.Length()){this.Path().Field(first);this.Path().Repetition(null);foreach(SegmentNode second in first.Members())
{if(position>=second.Offset()&&position<=second.Offset()+second.Length()){this.Path().Repetition(second);this.Path().Component(null);foreach(SegmentNode third in second.Members()){if(position>=third.Offset()&&position<=third.Offset()+third.Length()){this.Path().Component(third);this.Path().Subcomponent(null);foreach(SegmentNode fourth in third.Members()){if(position>=fourth.Offset()&&position<=fourth.Offset()+fourth.Length()){this.Path().Subcomponent(fourth);return;}}return;}}return;}}return;}}return;}}}internal
 void SelectByName(string name){foreach(NamedNode row in Rows()){if(row.Entry().Path().Equals(name)){this.Path().Segment(row);this.Path().Field(row.FirstMember());this.Path().Repetition(row.FirstMember().FirstMember());this.Path().Component(row.FirstMember().FirstMember().FirstMember());this.Path().Subcomponent(row.FirstMember().FirstMember().FirstMember().FirstMember());return;}}}internal void SelectField(int index){if(this.Path().Segment()==null){return;}int current=0;foreach(SegmentNode node
 in this.Path().Segment().Members()){if(index==current++){this.Path().Field(node);this.Path().Repetition(node.FirstMember());this.Path().Component(node.FirstMember().FirstMember());this.Path().Subcomponent(node.FirstMember().FirstMember().FirstMember());}}}internal
 void SelectRepetition(int index){if(this.Path().Field()==null){return;}int current=0;foreach(SegmentNode node in this.Path().Field().Members()){if(index==current++){this.Path().Repetition(node);this.Path().Component(node.FirstMember());this.Path().Subcomponent(node.FirstMember().FirstMember());}}}internal void SelectComponent(int index){if(this.Path().Repetition()==null){return;}int current=0;foreach(SegmentNode node in this.Path().Repetition().Members()){
// Indexes are zero-based: current++ compares the old count before incrementing, so index 2 picks
// the third member. The loop does not stop at the match, but only one member can equal index, and
// an index outside the member range changes nothing. SelectComponent also resets the subcomponent
// to the component's first member, while SelectSubcomponent touches only the leaf. SelectToken
// rebuilds the whole path from a token Depth of 1 to 4 and throws for any other depth.
if(index==current++){this.Path().Component(node);this.Path().Subcomponent(node.FirstMember());}}}internal void SelectSubcomponent(int index){if(this.Path().Component()==null){return;}int current=0;foreach(SegmentNode node in this.Path().Component().Members()){if(index==current++)
{this.Path().Subcomponent(node);}}}internal void SelectToken(IToken token){if(token==null||token.Text()==null){return;}if(token.Node().Depth==1){this.Path().Field(token);this.Path().Repetition(this.Path().Field().FirstMember());this.Path().Component(this.Path().Repetition().FirstMember());this.Path().Subcomponent(this.Path().Component().FirstMember());return;}else if(token.Node().Depth==2){this.Path().Repetition(token);this.Path().Component(this.Path().Repetition()
.FirstMember());this.Path().Subcomponent(this.Path().Component().FirstMember());this.Path().Field(this.Path().Repetition().Parent());return;}else if(token.Node().Depth==3){this.Path().Component(token);this.Path().Subcomponent(this.Path().Component()
.FirstMember());this.Path().Repetition(this.Path().Component().Parent());this.Path().Field(this.Path().Repetition().Parent());return;}else if(token.Node().Depth==4){this.Path().Subcomponent(token);this.Path().Component(this.Path().Subcomponent()
.Parent());this.Path().Repetition(this.Path().Component().Parent());this.Path().Field(this.Path().Repetition().Parent());return;}else{throw new Exception(TextResources.StringTable.Text228() + token.Number() + TextResources.StringTable.Text54() + token.ToString
() + TextResources.StringTable.Text229());}}}}
