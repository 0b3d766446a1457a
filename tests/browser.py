"""Drives the running site as a browser without script does: signs in through the sign-in stand-in,
then posts the page's form back with its fields (__EVENTTARGET names an AutoPostBack control)."""
import html.parser
import re

import requests

SITE = "http://127.0.0.1:%s" % re.search(r"listen 127\.0\.0\.1:(\d+);", open(
    __file__.rsplit("/tests/", 1)[0] + "/nginx.conf").read()).group(1)
PREFIX = "ctl00$MainContent$"


class Form(html.parser.HTMLParser):
    """The fields of the page's form as the browser would post them, and the label of each check box."""

    def __init__(self, page):
        super().__init__()
        self.fields, self.labels, self.select, self.texts = {}, {}, None, {}
        self.feed(page)

    def handle_starttag(self, tag, attrs):
        a = dict(attrs)
        if tag == "input" and a.get("type") not in ("submit", "button") and "name" in a:
            if a.get("type") in ("checkbox", "radio"):
                self.labels[a["id"]] = a["name"], a.get("value", "on")
                if "checked" in a:
                    self.fields[a["name"]] = a.get("value", "on")
            else:
                self.fields[a["name"]] = a.get("value", "")
        elif tag == "select":
            self.select = a["name"]
            self.fields.setdefault(self.select, None)
        elif tag == "option" and self.select:
            if "selected" in a or self.fields[self.select] is None:
                self.fields[self.select] = a.get("value")
        elif tag == "label" and a.get("for") in self.labels:
            self.label_for = a["for"]

    def handle_endtag(self, tag):
        if tag == "select":
            self.select = None

    def handle_data(self, data):
        if getattr(self, "label_for", None):
            self.texts[self.label_for] = data
            self.label_for = None


class Browser:
    def __init__(self, usercode="admin", collegecode="13", group_code="13"):
        self.http = requests.Session()
        self.load(self.http.get(SITE + "/Login.aspx", params={
            "usercode": usercode, "collegecode": collegecode, "single_user": "TRUE", "group_code": group_code}))

    def load(self, response):
        assert response.status_code == 200, response.text[:3000]
        self.response, self.page = response, response.text
        self.form = Form(self.page)

    def post(self, target="", button=None, **fields):
        data = {k: v for k, v in self.form.fields.items() if v is not None}
        data.update({"__EVENTTARGET": PREFIX + target if target else "", "__EVENTARGUMENT": ""})
        data.update({PREFIX + k: v for k, v in fields.items()})
        if button:
            data[PREFIX + button] = "x"
        self.load(self.http.post(self.response.url, data={k: v for k, v in data.items() if v is not None}))
        return self

    # --- reading the page ---
    def value(self, name):
        return self.form.fields.get(PREFIX + name)

    def visible(self, id):
        return ('id="ctl00_MainContent_%s"' % id) in self.page

    def items(self, checklist):
        """(label, ticked) of each item of a CheckBoxList."""
        ids = [i for i in self.form.labels if re.fullmatch("ctl00_MainContent_%s_\\d+" % checklist, i)]
        return [(self.form.texts[i], self.form.labels[i][0] in self.form.fields) for i in ids]

    def options(self, select):
        return re.findall(r"<option[^>]*>([^<]*)</option>", re.search(
            r'<select name="%s".*?</select>' % re.escape(PREFIX + select), self.page, re.S).group(0))

    def grid(self):
        table = re.search(r'<table id="ctl00_MainContent_FpSpread1".*?</table>', self.page, re.S)
        if not table:
            return None
        return [[html.unescape(c) for c in re.findall(r"<t[hd]>(.*?)</t[hd]>", row)]
                for row in re.findall(r"<tr>(.*?)</tr>", table.group(0), re.S)]

    def alert(self):
        m = re.search(r'id="ctl00_MainContent_lbl_alert"[^>]*>([^<]*)<', self.page)
        return m.group(1) if self.visible("pupdiv") and m else None

    # --- changing the form as a user would ---
    def tick(self, checklist, label, on=True, post=True):
        """Ticks (or unticks) the item of a CheckBoxList (AutoPostBack) that has that label."""
        for id, text in self.form.texts.items():
            if re.fullmatch("ctl00_MainContent_%s_\\d+" % checklist, id) and text == label:
                name, value = self.form.labels[id]
                self.form.fields[name] = value if on else None
                return self.post(name[len(PREFIX):]) if post else self
        raise KeyError(label)

    def check(self, box, on=True):
        """Ticks (or unticks) an AutoPostBack check box and posts back."""
        self.form.fields[PREFIX + box] = "on" if on else None
        return self.post(box)

    def radio(self, id):
        self.form.fields[PREFIX + "s1"] = id
        return self.post(id)

    def select(self, select, text):
        m = re.search(r'<option[^>]*value="([^"]*)"[^>]*>%s</option>' % re.escape(text), re.search(
            r'<select name="%s".*?</select>' % re.escape(PREFIX + select), self.page, re.S).group(0))
        self.form.fields[PREFIX + select] = html.unescape(m.group(1))
        return self.post(select)

    def search(self, fromdate=None, todate=None):
        return self.post(button="btn_search", txt_fromdate=fromdate or self.value("txt_fromdate"),
                         txt_todate=todate or self.value("txt_todate"))
