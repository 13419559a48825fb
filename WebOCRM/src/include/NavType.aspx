<%@ Page language="c#" AutoEventWireup="false" Inherits="WebOCRM.include.NavType" %>
