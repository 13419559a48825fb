<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.Message.DelMsg" %>
