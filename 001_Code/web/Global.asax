<%@ Application Language="C#" Inherits="BillAnalyserWebApp.Global" %>
