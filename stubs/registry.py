# Stand-in for the domain registry's availability check (check_domain.cgi), which can't be had
# here. The domain site's Web.config sends its request here as to a proxy. The answer is worked
# out from the request: a name listed in the registered-names file is taken (the answer holds a
# link), a free name under an ending this registry serves gets "!", and any other ending is not
# open for registration.
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit, parse_qs

SERVED = {".com", ".net", ".org", ".com.cn", ".net.cn", ".org.cn", ".中国", ".网络", ".公司", ".info", ".biz", ".cc", ".tv"}


class Check(BaseHTTPRequestHandler):
    def log_message(self, format, *args):
        pass

    def do_GET(self):
        query = parse_qs(urlsplit(self.path).query)
        name = query.get("domain", [""])[0].lower()
        root = query.get("root", [""])[0].lower()
        with open(sys.argv[3], encoding="utf-8") as f:
            registered = {line.strip().lower() for line in f if line.strip()}
        full = name + root
        if root not in SERVED:
            answer = "<p>" + full + " 暂未开放注册</p>"
        elif full in registered:
            answer = "<p>" + full + " 已被注册 <a href=whois?domain=" + full + ">查看注册信息</a></p>"
        else:
            answer = "<p>恭喜! " + full + " 可以注册</p>"
        body = ("<html><body>" + answer + "</body></html>").encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer((sys.argv[1], int(sys.argv[2])), Check).serve_forever()
