<!-- Stand-in for the test page of the application under test. -->
<html><body>
<object type="application/x-silverlight-2" width="100%" height="100%">
  <param name="source" value="MainPage.xaml"/>
</object>
</body></html>
