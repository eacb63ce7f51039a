/*
 * Holds one TCP connection and turns received bytes into a single framed reply. The constructor
 * resolves the host and connects to the first IPv4 address that accepts. It logs each failed
 * address, and if none connect it logs a final message and Socket stays null. ReadMessage decodes
 * the collected bytes with the shared Encoding, but only once State is Complete.
 */
using System;
using System.Text;
using System.Windows.Forms;
using App;

namespace App{ 
/// <summary>
/// Idle ignores bytes until a start byte, which opens a fresh stream. A separator not followed by
/// the end byte is written back as data. Bytes start, A, separator, B, separator, end leave A,
/// separator, B with State Complete. After that, further bytes are ignored until State is set back
/// to Idle.
/// </summary>
internal class SocketConnection{private System.Net.Sockets.Socket socket;private System.IO.MemoryStream messageStream;private ConnectionState state;private EntryRecord settings;public 
System.Net.Sockets.Socket Socket{get{return socket;}private set{socket=value;}}public ConnectionState State{get{return state;}set{state=value;}}public enum ConnectionState{Idle=0,ReadingMessage=1,AwaitingEnd=2,Complete=3}public byte[] receiveBuffer=new byte[1024];public enum ControlChar{StartByte=11,Separator=28,EndByte=13}internal SocketConnection(EntryRecord target,
LogHandler log){Settings=target;foreach(System.Net.IPAddress address in System.Net.Dns.GetHostAddresses(target.Host())){try{if(address.AddressFamily==System.Net.Sockets.AddressFamily
.InterNetwork && System.Net.Sockets.Socket.SupportsIPv4){System.Net.IPEndPoint endPoint=new System.Net.IPEndPoint(address,target.Port());Socket=new System.Net.Sockets.Socket
(System.Net.Sockets.AddressFamily.InterNetwork,System.Net.Sockets.SocketType.Stream,System.Net.Sockets.ProtocolType.Tcp);Socket.Connect
(endPoint);return;}}catch{log(TextResources.StringTable.Text60()+ address.ToString()+ TextResources.StringTable.Text61());}}log(TextResources.StringTable.Text62()+ target.Host() + TextResources.StringTable.Text61());}public void ProcessBytes(int count){for(int index
=0;index<count;index++){byte value=receiveBuffer[index];switch(State){case ConnectionState.Complete:break;case ConnectionState.Idle:if(value==(byte)ControlChar.StartByte){State=ConnectionState.ReadingMessage;messageStream=new System.IO.MemoryStream
();}break;case ConnectionState.ReadingMessage:if(value==(byte)ControlChar.Separator){State=ConnectionState.AwaitingEnd;}else{messageStream.WriteByte(value);}break;case ConnectionState.AwaitingEnd:if(value==(byte)ControlChar.EndByte){State=ConnectionState.Complete
;}else{messageStream.WriteByte((byte)ControlChar.Separator);messageStream.WriteByte(value);State=ConnectionState.ReadingMessage;}break;}}}public RecordTree ReadMessage(){if(State!=ConnectionState.Complete){return null;}return new RecordTree(Encoding
.GetChars(messageStream.ToArray()));}internal EntryRecord Settings{get{return settings;}private set{settings=value;}}internal void Disconnect(){if(Socket!=null&&Socket.Connected){try{Socket
.Shutdown(System.Net.Sockets.SocketShutdown.Both);}catch{}finally{Socket.Close();Socket=null;}}}public static System.Text.Encoding Encoding=System.Text.Encoding
.GetEncoding(TextResources.StringTable.Text63());}}
