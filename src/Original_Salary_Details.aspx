<%@ Page Title="" Language="C#" MasterPageFile="~/HRMOD/HRSubSiteMaster.master" AutoEventWireup="true"
    CodeFile="Original Salary Details.aspx.cs" Inherits="Original_Salary_Details" EnableEventValidation="false"
    MaintainScrollPositionOnPostBack="true" %>

<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="asp" %>
<%@ Register Assembly="FarPoint.Web.Spread" Namespace="FarPoint.Web.Spread" TagPrefix="FarPoint" %>
<%@ Register Src="~/Usercontrols/PrintMaster.ascx" TagName="PrintMaster" TagPrefix="uc5" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
    <script src="../Scripts/Chart.min.js" type="text/javascript"> </script>
    <script src="../Scripts/jquery/jquery-1.11.1.js" type="text/javascript"></script>
    <script>

        $(function () {
            var tdname;
            var chkname;
            var txtbox;
            $(document).keyup(function () {
            })
            txtdept.attributes.add("readonly", "readonly");
            txtdesign.attributes.add("readonly", "readonly");
            txtcategory.attributes.add("readonly", "readonly");
            txtstaff.attributes.add("readonly", "readonly");
            txtallowance.attributes.add("readonly", "readonly");
            txtdeduction.attributes.add("readonly", "readonly");

            var chkStatus = $("[id*=chkOmr]").is(':checked');
            if (chkStatus == true) {
                $('#omrfields').hide();
            }
            else {
                $('#omrfields').show();
            }
            $("[id*=chkOmr]").click(function () {
                if ($(this).is(':checked')) {
                    $('#omrfields').hide();
                }
                else {
                    $('#omrfields').show();
                }
            })
        });
    </script>
    <asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
    <asp:Panel ID="Panel1" runat="server" BackImageUrl="~/Menu/Top Band-2.jpg" Style="top: 95px;
        left: -16px; position: absolute; width: 1025px; height: 21px">
        <asp:Label ID="Label5" runat="server" Font-Bold="true" Text="Original Salary Details"
            Font-Names="Book Antiqua" Font-Size="Medium" ForeColor="White">                                
        </asp:Label>
    </asp:Panel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:UpdateProgress ID="UpdateProgress1" runat="server" DynamicLayout="true" AssociatedUpdatePanelID="UpdatePanel1">
                <ProgressTemplate>
                    <div class="CenterPB" style="height: 40px; width: 40px;">
                        <img src="../images/progress2.gif" height="180px" width="180px" />
                    </div>
                </ProgressTemplate>
            </asp:UpdateProgress>
            <asp:ModalPopupExtender ID="modalPopup" runat="server" TargetControlID="UpdateProgress1"
                PopupControlID="UpdateProgress1">
            </asp:ModalPopupExtender>
            <asp:Label ID="lblfyear" Text="From Year" runat="server" Font-Bold="true" Style="top: 125px; left: 10px; position: absolute;"
                Font-Names="Book Antiqua" Font-Size="Medium">
            </asp:Label>
            <asp:DropDownList ID="ddlfyear" runat="server" Style="top: 125px; left: 102px; position: absolute;"
                ont-Names="Book Antiqua" Font-Size="Medium" AutoPostBack="true" OnSelectedIndexChanged="ddlfyear_SelectedIndexChanged"
                Width="100px">
            </asp:DropDownList>
            <asp:Label ID="lblfmonth" Text="From Month" runat="server" Style="top: 125px;
                left: 211px; position: absolute;" CssClass="fontstyle">
            </asp:Label>
            <asp:DropDownList ID="ddlfmonth" runat="server" Style="top: 125px; left: 306px; position: absolute;"
                ont-Names="Book Antiqua" Font-Size="Medium" Width="100px" AutoPostBack="true" OnSelectedIndexChanged="ddlfmonth_SelectedIndexChanged">
            </asp:DropDownList>
            <asp:Label ID="lbltyear" Text="To Year" runat="server" Font-Bold="true" Style="top: 125px; left: 415px; position: absolute;"
                Font-Names="Book Antiqua" Font-Size="Medium">
            </asp:Label>
            <asp:DropDownList ID="ddltyear" runat="server" Style="top: 125px; left: 490px; position: absolute;"
                ont-Names="Book Antiqua" Font-Size="Medium" Width="100px" AutoPostBack="true" OnSelectedIndexChanged="ddltyear_SelectedIndexChanged">
            </asp:DropDownList>
            <asp:Label ID="lbltmonth" Text="To Month" runat="server" Font-Bold="true" Style="top: 125px; left: 595px; position: absolute;"
                Font-Names="Book Antiqua" Font-Size="Medium">
            </asp:Label>
            <asp:DropDownList ID="ddltmonth" runat="server" Style="top: 125px; left: 680px; position: absolute;"
                ont-Names="Book Antiqua" Font-Size="Medium" Width="100px" AutoPostBack="true" OnSelectedIndexChanged="ddltmonth_SelectedIndexChanged">
            </asp:DropDownList>
            <asp:RadioButton ID="rbconsolidate" Text="Consolidate" runat="server" GroupName="Report"
                AutoPostBack="true" CssClass="fontstyle" Style="top: 125px; left: 780px; position: absolute;"
                OnCheckedChanged="rbreport_SelectedIndexChanged" />
            <asp:RadioButton ID="rbreport" Text="Staff Wise" CssClass="fontstyle" runat="server"
                GroupName="Report" AutoPostBack="true" Style="top: 125px; left: 885px; position: absolute;"
                OnCheckedChanged="rbreport_SelectedIndexChanged" />

            

            <asp:Label ID="lbldept" Text="Department" runat="server" Style="top: 156px;
                left: 10px; position: absolute;" CssClass="fontstyle">
            </asp:Label>
            <asp:TextBox ID="txtdept" Style="top: 155px; left: 102px; position: absolute;" CssClass="Dropdown_Txt_Box"
                Width="100px" runat="server" Text="---Select---" ReadOnly="true"></asp:TextBox>
            <asp:Panel CssClass="multxtpanel" ID="pdept" runat="server" Height="250px">
                <asp:CheckBox ID="chkdept" Text="Select All" CssClass="fontstyle" Font-Size="Medium"
                    OnCheckedChanged="chkdept_ChekedChange" AutoPostBack="true" runat="server" />
                <asp:CheckBoxList ID="chklsdept" runat="server" AutoPostBack="True" Font-Names="Book Antiqua"
                    Font-Size="Medium" OnSelectedIndexChanged="chklsdept_SelectedIndexChanged">
                </asp:CheckBoxList>
            </asp:Panel>
            <asp:PopupControlExtender ID="PopupControlExtender1" runat="server" TargetControlID="txtdept"
                PopupControlID="pdept" Position="Bottom">
            </asp:PopupControlExtender>
            <asp:Label ID="lbldesign" Text="Designation" runat="server" Font-Bold="true" Style="top: 156px; left: 211px; position: absolute;"
                Font-Names="Book Antiqua" Font-Size="Medium">
            </asp:Label>
            <asp:TextBox ID="txtdesign" runat="server" Style="top: 155px; left: 306px; position: absolute;"
                CssClass="Dropdown_Txt_Box" Width="100px" Text="---Select---" ReadOnly="true"></asp:TextBox>
            <asp:Panel CssClass="multxtpanel" ID="pdesign" runat="server" Height="250px">
                <asp:CheckBox ID="chkdesign" Text="Select All" CssClass="fontstyle" runat="server"
                    AutoPostBack="true" OnCheckedChanged="chkdesign_ChekedChange" />
                <asp:CheckBoxList ID="chklsdesign" runat="server" AutoPostBack="True" Font-Names="Book Antiqua"
                    Font-Size="Medium" OnSelectedIndexChanged="chklsdesign_SelectedIndexChanged">
                </asp:CheckBoxList>
            </asp:Panel>
            <asp:PopupControlExtender ID="PopupControlExtender2" runat="server" TargetControlID="txtdesign"
                PopupControlID="pdesign" Position="Bottom">
            </asp:PopupControlExtender>
            <asp:Label ID="lblcategory" Text="Category" runat="server" Font-Bold="true" Style="top: 156px; left: 415px; position: absolute;"
                Font-Names="Book Antiqua" Font-Size="Medium">
            </asp:Label>
            <asp:TextBox ID="txtcategory" runat="server" Style="top: 155px; left: 490px; position: absolute"
                CssClass="Dropdown_Txt_Box" Width="100px" Text="---Select---" ReadOnly="true"></asp:TextBox>
            <asp:Panel CssClass="multxtpanel" ID="pcategory" runat="server" Height="250px">
                <asp:CheckBox ID="chkcategory" Text="Select All" CssClass="fontstyle" runat="server"
                    AutoPostBack="true" OnCheckedChanged="chkcategory_ChekedChange" />
                <asp:CheckBoxList ID="chklscategory" runat="server" AutoPostBack="True" Font-Names="Book Antiqua"
                    Font-Size="Medium" OnSelectedIndexChanged="chklscategory_SelectedIndexChanged">
                </asp:CheckBoxList>
            </asp:Panel>
            <asp:PopupControlExtender ID="PopupControlExtender3" runat="server" TargetControlID="txtcategory"
                PopupControlID="pcategory" Position="Bottom">
            </asp:PopupControlExtender>
            <asp:Label ID="lblstaff" Text="Staff" runat="server" Font-Bold="true" Style="top: 156px; left: 595px; position: absolute;"
                Font-Names="Book Antiqua" Font-Size="Medium">
            </asp:Label>
            <asp:TextBox ID="txtstaff" runat="server" Style="top: 155px; left: 680px; position: absolute"
                CssClass="Dropdown_Txt_Box" Width="100px" Text="---Select---" ReadOnly="true"></asp:TextBox>
            <asp:Panel CssClass="multxtpanel" ID="pstaff" runat="server" Height="400px">
                <asp:CheckBox ID="chkstaff" Text="Select All" CssClass="fontstyle" AutoPostBack="true"
                    OnCheckedChanged="chkstaff_ChekedChange" runat="server" />
                <asp:CheckBoxList ID="chklsstaff" runat="server" AutoPostBack="True" Font-Names="Book Antiqua"
                    Font-Size="Medium" OnSelectedIndexChanged="chklsstaff_SelectedIndexChanged">
                </asp:CheckBoxList>
            </asp:Panel>

            

     <asp:RadioButton ID="rdbindividual" CssClass="fontstyle" Text="Individual Head" runat="server"
                GroupName="mapping" AutoPostBack="true" Style="top: 156px; left: 600px; position: absolute;" />

                <asp:RadioButton ID="rdmappingbased" CssClass="fontstyle" Text="Based On Mapping"
                GroupName="mapping" runat="server" AutoPostBack="true" Style="top: 156px; left: 744px; position: absolute;" />
            <asp:PopupControlExtender ID="PopupControlExtender6" runat="server" TargetControlID="txtstaff"
                PopupControlID="pstaff" Position="Bottom">
            </asp:PopupControlExtender>
            <asp:Label ID="lblallowance" Text="Allowance" runat="server" Font-Bold="true" Style="top: 186px; left: 10px; position: absolute;"
                Font-Names="Book Antiqua" Font-Size="Medium">
            </asp:Label>
            <asp:TextBox ID="txtallowance" runat="server" Style="top: 185px; left: 102px; position: absolute;"
                CssClass="Dropdown_Txt_Box" Width="100px" Text="---Select---" ReadOnly="true"></asp:TextBox>
            <asp:Panel CssClass="multxtpanel" ID="Pallowance" runat="server" Height="200px">
                <asp:CheckBox ID="chkallowance" Text="Select All" CssClass="fontstyle" AutoPostBack="true"
                    OnCheckedChanged="chlallowance_CheckedChanged" runat="server" Checked="true" />
                <asp:CheckBoxList ID="chklsallowance" runat="server" AutoPostBack="True" Font-Names="Book Antiqua"
                    Font-Size="Medium" OnSelectedIndexChanged="chkallowance_SelectedIndexChanged">
                </asp:CheckBoxList>
            </asp:Panel>
            <asp:PopupControlExtender ID="PopupControlExtender4" runat="server" TargetControlID="txtallowance"
                PopupControlID="Pallowance" Position="Bottom">
            </asp:PopupControlExtender>
            <asp:Label ID="lbldeduction" Text="Deduction" runat="server" Font-Bold="true" Style="top: 186px; left: 211px; position: absolute;"
                Font-Names="Book Antiqua" Font-Size="Medium">
            </asp:Label>
            <asp:TextBox ID="txtdeduction" runat="server" Style="top: 185px; left: 306px; position: absolute;"
                CssClass="Dropdown_Txt_Box" Width="100px" Text="---Select---" ReadOnly="true"></asp:TextBox>
            <asp:Panel CssClass="multxtpanel" ID="pdeduction" runat="server" Height="200px">
                <asp:CheckBox ID="chkdeduction" Text="Select All" CssClass="fontstyle" AutoPostBack="true"
                    OnCheckedChanged="chkdeduction_CheckedChanged" runat="server" Checked="true" />
                <asp:CheckBoxList ID="chklsdeduction" runat="server" AutoPostBack="True" Font-Names="Book Antiqua"
                    Font-Size="Medium" OnSelectedIndexChanged="chklsdeduction_SelectedIndexChanged">
                </asp:CheckBoxList>
            </asp:Panel>
            <asp:PopupControlExtender ID="PopupControlExtender5" runat="server" TargetControlID="txtdeduction"
                PopupControlID="pdeduction" Position="Bottom">
            </asp:PopupControlExtender>
            <asp:Label ID="lblorder" CssClass="fontstyle" Text="Order by" runat="server" Style="top: 184px;
                left: 415px; position: absolute;">
            </asp:Label>
            <asp:DropDownList ID="ddlorder" runat="server" Font-Names="Book Antiqua" Font-Size="Medium"
                Style="top: 184px; left: 490px; position: absolute;">
                <asp:ListItem Text="Dept & Staff Code"></asp:ListItem>
                <asp:ListItem Text="Priority"></asp:ListItem>
                <asp:ListItem Text="Print Priority-1"></asp:ListItem>
                <asp:ListItem Text="Print Priority-2"></asp:ListItem>
                <asp:ListItem Text="Account No"></asp:ListItem>
                <asp:ListItem Text="Staff Wise Priority"></asp:ListItem>
            </asp:DropDownList>
            <asp:Label ID="lblsalay_certificate" Text="Certificate Formate" CssClass="fontstyle" Style="top:184px;
            left:650px; position:absolute;" runat="server"></asp:Label> 
            <asp:DropDownList ID="ddlformatewise" Font-Names="Book Antiqua" Font-Size="Medium"
                Style="top:184px;left:800px; position:absolute;" runat="server" 
                onselectedindexchanged="ddl_formatewiseSelectIndexChange">
                <asp:ListItem Text="Formate 1" Value="0"></asp:ListItem>
                <asp:ListItem Text="Formate 2" Value="1"></asp:ListItem>
            </asp:DropDownList>

              <asp:LinkButton ID="lnk_btn_print" runat="server" Text="Print Settings" Font-Bold="true"
                Font-Names="Book Antiqua" Font-Size="Medium" Style="top: 184px; left: 900px; position: absolute;"
                Onclick="lnk_btn_print_click"></asp:LinkButton>
            <asp:Button ID="btngo" Text="Go" CssClass="fontstyle" runat="server" Style="top: 184px; left: 1001px; position: absolute;"
                OnClick="btngo_Click" />


                       <center>
            <div id="printpopup" runat="server" visible="false" style="height: 100%; z-index: 1000;
                width: 100%; background-color: rgba(54, 25, 25, .2); position: absolute; top: 0;
                left: 0px;">
                <center>
                    <div id="Div5" runat="server" class="table" style="background-color: White; height: 245px;
                        width: 410px; border: 5px solid #0CA6CA; border-top: 25px solid #0CA6CA; margin-top: 200px;
                        border-radius: 10px;">
                        <center>
                            <table style="height: 100px">
                                <tr>
                                    <td>
                                        <asp:Label ID="lbl_print" Text="Footer Name" Font-Bold="True" Font-Size="Medium"
                                            runat="server" Style="color: Black;
                                            width: 165px;" />
                                    </td>
                                    <td>
                                        <asp:TextBox ID="txt_print" CssClass="textbox txtheight1" runat="server"></asp:TextBox>
                                    </td>
                                </tr>
                                <tr>
                                    <td>
                                        <asp:Label ID="lbl_certificate" Text="Certificate Content" Font-Bold="True"
                                            Font-Size="Medium" runat="server" Style="color: Black;
                                            width: 165px;" />
                                    </td>
                                    <td>
                                        <asp:TextBox ID="txt_certificate" runat="server" TextMode="MultiLine" Text="" Font-Names="Book Antiqua"
                                            Width="200px" Height="100px" Font-Size="Medium" Font-Bold="true" MaxLength="1000"></asp:TextBox>
                                    </td>
                                </tr>
                            </table>
                            <br />
                            <asp:Button ID="btn_printSave" CssClass=" textbox1 btn2" Text="Save" OnClick="btnsavePrint_Click"
                                runat="server" />
                            <asp:Button ID="btn_printexit" CssClass=" textbox1 btn2" Text="Exit" OnClick="btnexitPrint_Click"
                                runat="server" />
                        </center>
                    </div>
                </center>
            </div>
        </center>
         <center>
            <div id="img_div1" runat="server" visible="false" style="height: 150em; z-index: 1000;
                width: 100%; background-color: rgba(54, 25, 25, .2); position: absolute; top: 0;
                left: 0px;">
                <center>
                    <div id="alertdiv" runat="server" class="table" style="background-color: White; height: auto;
                        width: 300px; border: 5px solid #0CA6CA; border-top: 25px solid #0CA6CA; margin-top: 200px;
                        border-radius: 10px;">
                        <center>
                            <table class="row" style="height: 100px">
                                <tr>
                                    <td>
                                        <center>
                                            <asp:Label ID="lblsavealert" runat="server" Text="" Font-Bold="true" Font-Size="Medium"
                                                Style="color: Red;">
                                            </asp:Label>
                                        </center>
                                    </td>
                                </tr>
                                <tr>
                                    <td>
                                        <center>
                                            <asp:Button ID="btnerrclose" runat="server" CssClass="textbox textbox1 btn2" Width="50px"
                                                Text="Ok" OnClick="btnerrclose_Click" />
                                        </center>
                                    </td>
                                </tr>
                            </table>
                        </center>
                    </div>
                </center>
            </div>
        </center>
            <br />
            <br />
            <br />
            <br />
            <br />
            <br />
            <br />
            <br />
            <asp:Panel ID="Panel8" runat="server" BackImageUrl="~/Menu/Top Band-2.jpg" Style="position: absolute; left: 0px;"
                Height="16px" Width="1080px">
            </asp:Panel>
            <br />
            <asp:Panel ID="pheaderfilter" runat="server" CssClass="cpHeader" BackColor="#0CA6CA"
                Width="959px">
                <asp:Label ID="Labelfilter" Text="Column Order" Font-Size="Medium" Font-Bold="true"
                    Font-Names="Book Antiqua" runat="server" />
                <asp:Image ID="Imagefilter" ImageUrl="../images/right.jpeg" CssClass="cpimage" ImageAlign="Right"
                    runat="server" />
            </asp:Panel>
            <asp:Panel ID="pbodyfilter" runat="server" CssClass="cpBody" Width="952px">
                <asp:CheckBoxList ID="chklscolumn" runat="server" AutoPostBack="false" Font-Names="Book Antiqua"
                    Font-Size="Medium" Font-Bold="true" RepeatColumns="5" RepeatDirection="Horizontal"
                    OnSelectedIndexChanged="chklscolumn_SelectedIndexChanged">
                    <asp:ListItem Text="Total No.of Staff" />
                    <asp:ListItem Text="Basic Pay" />
                    <asp:ListItem Text="Grade Pay" />
                    <asp:ListItem Text="Pay Band" />
                    <asp:ListItem Text="Total Allowance" />
                    <asp:ListItem Text="Gross Amount" />
                    <asp:ListItem Text="Total Deductions" />
                    <asp:ListItem Text="Staff Code" />
                    <asp:ListItem Text="Department" />
                    <asp:ListItem Text="Designation" />
                    <asp:ListItem Text="Category" />
                    <asp:ListItem Text="Lop" />
                    <asp:ListItem Text="Net Amount" />
                    <asp:ListItem Text="Remarks" />
                </asp:CheckBoxList>
            </asp:Panel>
            <asp:CollapsiblePanelExtender ID="cpecolumnorder" runat="server" TargetControlID="pbodyfilter"
                CollapseControlID="pheaderfilter" ExpandControlID="pheaderfilter" Collapsed="true"
                TextLabelID="Labelfilter" CollapsedSize="0" ImageControlID="Imagefilter" CollapsedImage="../images/right.jpeg"
                ExpandedImage="../images/down.jpeg">
            </asp:CollapsiblePanelExtender>
            <br />
            <asp:Label ID="errmsg" ForeColor="Red" CssClass="fontstyle" runat="server" />
            <br />
            <FarPoint:FpSpread ID="FpMonthOverall" runat="server" BorderColor="Black"
                BorderWidth="0px" Height="250px" Width="400px" ShowHeaderSelection="false"
                OnButtonCommand="FpMonthOverall_ButtonCommand" CssClass="cursorptr" ActiveSheetViewIndex="0"
                currentPageIndex="0" DesignString="&lt;?xml version=&quot;1.0&quot; encoding=&quot;utf-8&quot;?&gt;&lt;Spread /&gt;"
                EnableClientScript="False">
                <Sheets>
                    <FarPoint:SheetView SheetName="Sheet1">
                    </FarPoint:SheetView>
                </Sheets>
            </FarPoint:FpSpread>
            <br />
            <asp:Label ID="lblexcel1" runat="server" Text="Report Name" Font-Bold="true" Font-Names="Book Antiqua"
                Font-Size="Medium" Visible="false"></asp:Label>
            <asp:TextBox ID="txtexcel1" Font-Bold="true" Font-Names="Book Antiqua" Font-Size="Medium"
                onkeypress="display()" runat="server"></asp:TextBox>
            <asp:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="txtexcel1"
                FilterType="LowercaseLetters,UppercaseLetters,Numbers,Custom" ValidChars="()_}{][., ">
            </asp:FilteredTextBoxExtender>
            <asp:Button ID="btnexcel1" Font-Bold="true" Font-Names="Book Antiqua" Font-Size="Medium"
                runat="server" Text="Export Excel" OnClick="btnexcel1_Click" />
            <asp:Button ID="btnprint1" runat="server" Text="Print" Font-Names="Book Antiqua"
                Font-Size="Medium" Font-Bold="true" OnClick="btnprint1_Click" />
            <uc5:PrintMaster ID="Printmaster1" runat="server" Visible="false" />
            <asp:Button ID="btngenerate" CssClass="fontstyle" Text="Generate" runat="server"
                OnClick="btngenerate_Click" />
              
            <br />
            <asp:Label ID="lblgenerror" ForeColor="Red" CssClass="fontstyle" runat="server" />
            <br />
            <FarPoint:FpSpread ID="FpSalaryReport" runat="server" BorderColor="Black"
                BorderWidth="0px" Height="250px" Width="400px" OnButtonCommand="FpSalaryReport_ButtonCommand"
                CssClass="cursorptr" ActiveSheetViewIndex="0" currentPageIndex="0"
                DesignString="&lt;?xml version=&quot;1.0&quot; encoding=&quot;utf-8&quot;?&gt;&lt;Spread /&gt;"
                EnableClientScript="False">
                <Sheets>
                    <FarPoint:SheetView SheetName="Sheet1">
                    </FarPoint:SheetView>
                </Sheets>
            </FarPoint:FpSpread>
            <br />
            <asp:Label ID="lblexcel" runat="server" Text="Report Name" Font-Bold="true" Font-Names="Book Antiqua"
                Font-Size="Medium" Visible="false"></asp:Label>
            <asp:TextBox ID="txtexcel" Font-Bold="true" Font-Names="Book Antiqua" Font-Size="Medium"
                onkeypress="display()" runat="server"></asp:TextBox>
            <asp:FilteredTextBoxExtender ID="FilteredTextBoxExtender56" runat="server" TargetControlID="txtexcel"
                FilterType="LowercaseLetters,UppercaseLetters,Numbers,Custom" ValidChars="()_}{][., ">
            </asp:FilteredTextBoxExtender>
            <asp:Button ID="btnexcel" Font-Bold="true" Font-Names="Book Antiqua" Font-Size="Medium"
                runat="server" Text="Export Excel" OnClick="btnexcel_Click" />
            <asp:Button ID="btnprintmaster" runat="server" Text="Print" Font-Names="Book Antiqua"
                Font-Size="Medium" Font-Bold="true" OnClick="btnprintmaster_Click" />
            <uc5:PrintMaster ID="Printcontrol" runat="server" Visible="false" />
        </ContentTemplate>
        <Triggers>
            <asp:PostBackTrigger ControlID="btnexcel" />
            <asp:PostBackTrigger ControlID="btnexcel1" />
            <asp:PostBackTrigger ControlID="btngenerate" />
            <asp:PostBackTrigger ControlID="lnk_btn_print" />
        </Triggers>
    </asp:UpdatePanel>
</asp:Content>
