<%@ Application Inherits="Online_Mobile_Store.MvcApplication" Language="C#" %>
