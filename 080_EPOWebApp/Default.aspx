<%@ Page Language="C#" AutoEventWireup="true" Inherits="EPOWebApp.Default" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>EPO Enterprise Web View</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePageMethods="true" />
        <div id="trees"></div>
    </form>
</body>
</html>
