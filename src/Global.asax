<%@ Application Inherits="telvoFen.MvcApplication" Language="C#" %>
