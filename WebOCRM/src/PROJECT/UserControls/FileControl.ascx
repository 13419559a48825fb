<%@ Control language="c#" AutoEventWireup="false" Inherits="PROJECT.UserControls.FileControl" %>
<input id="txtFile" type="file" runat="server">
<asp:Button id="FileButton" runat="server" Text="上传" OnClick="Upload"></asp:Button>
<asp:Label id="txtMessage" runat="server"></asp:Label>
<asp:Label id="_Prefix" runat="server" Visible="False"></asp:Label>
<asp:Label id="_Folder" runat="server" Visible="False"></asp:Label>
<asp:Label id="_MaxLength" runat="server" Visible="False"></asp:Label>
<asp:Label id="_Type" runat="server" Visible="False"></asp:Label>
<asp:Label id="_FileName" runat="server" Visible="False"></asp:Label>
