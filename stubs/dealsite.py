#!/usr/bin/env python3
"""Stand-in for the four deal sites, reached as an HTTP proxy: python3 stubs/dealsite.py [port].

Answers a site's front page from that site's deal in deals.json beside this file (read again at
every request), marked up as the site's parser in src/ expects; image addresses answer a blank image.
"""
import base64, json, os, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit

DEALS = os.path.join(os.path.dirname(os.path.abspath(__file__)), "deals.json")
BLANK_GIF = base64.b64decode("R0lGODlhAQABAIAAAP///wAAACH5BAEAAAAALAAAAAABAAEAAAICRAEAOw==")
WOOT_STOCK = {"in stock": "I want one!", "almost gone": "I want one! (They're almost gone!)", "sold out": "Sold out!"}
PAGES = {
    "www.woot.com": """<html><body>
<h3 id="ctl00_ContentPlaceHolder_TitleHeader">{title}</h3>
<img src="{image}" alt="" />
<div class="price"><span id="PriceSpan">{price}</span></div>
<dl><dt>Condition:</dt>
<dd id="ConditionSpan">{condition}</dd></dl>
<a id="ctl00_ContentPlaceHolder_OrderButton2" class="one" href="WantOne.aspx?id={order id}">{link}</a>
</body></html>""",
    "www.steepandcheap.com": """<html><body>
<div id="rCol">
\t<h2>{title}</h2>
\t<div id="itemPrice"><div class="lowPrice">{price}</div></div><div class="subTitle">Today only</div></div>
\t<img src="{image}" alt="" />
</div>
</body></html>""",
    "www.midnightbox.com": """<html><body>
<div id="ProductFlashWrapper"><img src="{image}" alt="" /></div>
<div id="ProductInformation">
<h3>{title}</h3>
<form action="/checkout/cart"></form>
<div id="ProductPricing"><h1>{price}</h1></div>
<table><tr><th>Condition:</th><td>{condition}</td></tr><tr><th>Package:</th><td>1</td></tr></table>
</div>
</body></html>""",
    "www.yugster.com": """<html><body>
<span class="divOfferTitle">{title}</span>
<img src="{image}" alt="" />
<span id="ctl00_cphMainBody_ucProdView_lblYugsterPrice">{price}</span>
<p>Condition: <b>{condition}</b></p>
<a href="actOrder.aspx?o=1&amp;cid={order id}" class="buy">Buy</a>
</body></html>""",
}
IMAGE_HOSTS = ("www.woot.com", "images.steepandcheap.com", "www.midnightbox.com", "www.yugster.com")


class DealSite(BaseHTTPRequestHandler):
    def do_GET(self):
        address = urlsplit(self.path)
        host = address.hostname or self.headers.get("Host", "").split(":")[0]
        if address.path == "/" and host in PAGES:
            with open(DEALS) as f:
                deal = json.load(f)[host]
            deal["link"] = WOOT_STOCK.get(deal.get("stock"), "")
            self.answer("text/html", PAGES[host].format_map(deal).encode())
        elif host in IMAGE_HOSTS and address.path.endswith((".jpg", ".gif")):
            self.answer("image/gif", BLANK_GIF)
        else:
            self.send_error(404)

    def answer(self, content_type, body):
        self.send_response(200)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8080), DealSite).serve_forever()
