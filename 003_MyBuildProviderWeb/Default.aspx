<%@ Page Language="C#" %>
<%
    MyEntity.Members member = new MyEntity.Members();
    member.ID = 1;
    member.Name = "Alice";
    member.Email = "alice@example.com";
    MyEntity.WorkItems item = new MyEntity.WorkItems();
    item.ID = 2;
    item.Subject = "Write the README";
    item.Remark = "for the build providers";
    item.Created_On = new DateTime(2026, 12, 13);
%>
<html>
<body>
<p>Members: <%= member.ID %>, <%= member.Name %>, <%= member.Email %></p>
<p>WorkItems: <%= item.ID %>, <%= item.Subject %>, <%= item.Remark %>, <%= item.Created_On.ToString("yyyy-MM-dd") %></p>
</body>
</html>
