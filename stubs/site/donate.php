<!-- Stand-in for the donation page of Crypt's web site. -->
<html><body><h1>Donate to Crypt</h1><p>Thank you.</p></body></html>
