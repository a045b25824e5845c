<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_Default.aspx.cs" Inherits="LinqApp._Default" %>
<html>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label2" runat="server" Text="Seconds:" />
        <asp:Label ID="Label1" runat="server" />
        <asp:Button ID="BtnLinqMem" runat="server" Text="LINQ in memory" OnClick="BtnLinqMem_Click" />
        <asp:GridView ID="GridView1" runat="server" AllowPaging="True"
            OnPageIndexChanging="GridView1_PageIndexChanging" OnPageIndexChanged="GridView1_PageIndexChanged" />
        <asp:ObjectDataSource ID="ODSmem" runat="server" TypeName="LinqApp.Customer2" EnablePaging="True"
            SelectMethod="RetrievePage" SelectCountMethod="RowCount" SortParameterName="sort">
            <SelectParameters>
                <asp:Parameter Name="sort" />
                <asp:Parameter Name="startRowIndex" Type="Int32" />
                <asp:Parameter Name="maximumRows" Type="Int32" />
                <asp:Parameter Name="value" Type="Int32" DefaultValue="250000" />
            </SelectParameters>
        </asp:ObjectDataSource>
    </form>
</body>
</html>
