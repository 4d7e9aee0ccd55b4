<%@ Control Language="C#" Inherits="ControlSearchBar" %>
<script>
var subcat = new Array(); var onecount; <%= getSubcat() %>
function changeClass(classID) {
  var s = document.getElementById("NclassID"); s.length = 0;
  s.options[0] = new Option("全部小类", "0");
  for (var i = 0; i < onecount; i++) if (subcat[i][1] == classID) s.options[s.length] = new Option(subcat[i][0], subcat[i][2]);
}
</script>
<form action="search.aspx" method="get">
<input name="keyword"> <select name="where"><option value="title">标题</option><option value="content">内容</option><option value="writer">作者</option><option value="Nkey">关键字</option></select>
<select name="ClassID" onchange="changeClass(this.value)"><option value="0">全部分类</option><%= getClass() %></select>
<select name="NclassID" id="NclassID"><option value="0">全部小类</option></select>
<input type="submit" value="搜索">
</form>
