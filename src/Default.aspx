<%@ Page Language="C#" CodeBehind="Default.aspx.cs" Inherits="SilverlightApplication6.Web._Default" %>
<!DOCTYPE html>
<html>
<body>
    <form id="form1" runat="server">
        <object data="data:application/x-silverlight-2," type="application/x-silverlight-2" width="100%" height="100%">
            <param name="source" value="ClientBin/SilverlightApplication6.xap" />
        </object>
    </form>
</body>
</html>
