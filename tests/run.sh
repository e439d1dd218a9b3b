#!/bin/bash
# End-to-end tests against the site that ./start.sh serves; ends with "N passed, N failed".
B=http://localhost:8080 J=$(mktemp -d) p=0 f=0
ok() { if eval "$2"; then ((p++)); else ((f++)); echo "FAIL: $1"; fi; }
get() { r=$(curl -s -b $J/$1 -c $J/$1 -w "%{http_code} %{redirect_url}" "$B$2" "${@:3}"); }
field() { grep -m1 -o "$1\" type=\"hidden\" value=\"[^\"]*" <<<"$r" | cut -d'"' -f5; }
post() { get $1 /Account/Login; get $1 "$2" -d "__RequestVerificationToken=$(field Token)&$3"; }
has() { [[ $r == *"$1"* ]]; }
sql() { mariadb -N crm -e "$1"; }
co=$(sql "select Id from Companies")

get x /Company/Show; ok "anonymous is sent to sign in" 'has "302 $B/Account/Login"'
post x /Account/Login "Email=admin@crm.example&Password=bad"; ok "wrong password refused" 'has Wrong && ! grep -q ApplicationCookie $J/x'
post a /Account/Login "Email=admin@crm.example&Password=Admin123!"; get a /; ok "admin signs in to the companies" 'has Northwind'
post u /Account/Login "Email=user@crm.example&Password=User123!"

post a /Company/Details/$co "Name=Northwind&City=Oslo&Phone=12345"; get a "${r##* $B}"; ok "company saved with alert" 'has Huge && has Oslo'
get a /Company/Details/$co; ok "alert shows once" '! has Huge'
curl -s -b $J/a -d "City=Rome" $B/Company/Details/$co >/dev/null; ok "save without token refused" '[[ $(sql "select City from Companies") == Oslo ]]'

post a /Contacts/Create "Name=Bo+Ek"; get a /Contacts; ok "contact listed for its owner" 'has "Bo Ek"'
get u /Contacts; ok "contact hidden from others" '! has "Bo Ek"'
id=$(sql "select Id from Contacts where Name='Bo Ek'"); post a "/Contacts/Edit?guid=$id" "Name=Bo&MobilePhone=777"
ok "contact edit saved" '[[ $(sql "select MobilePhone from Contacts where Name=\"Bo\"") == 777 ]]'

post a /Administrator/Admin "Email=new@x.example"; g=$(grep -oh 'Invite/[^>]*' /tmp/crm-mail/*.eml | cut -d/ -f2)
ok "invitation stored and mailed" '[[ $g && $(sql "select CustomerId from InvitedUsers where Id=\"$g\"") ]]'
curl -s -b $J/a -d "Email=z@x.example" $B/Administrator/Admin >/dev/null; ok "invite without token refused" '! grep -q z@x /tmp/crm-mail/*'
get u /Administrator/Admin; ok "invite needs Admin" '! has 200'
get x /api/Invitation/password; ok "API invites" 'has "\"Url\":\"$B/InviteUser/Invite/"'
get x /api/Invitation/other; ok "API 404 otherwise" 'has 404'
get x /InviteUser/Invite/$co; ok "unknown invitation redirected" 'has "302 http://www.google.com"'
get n /InviteUser/Invite/$g; R="Guid=$g&CustomerId=$(field CustomerId)&Email=n@x.example&Password=Secret1!&ConfirmPassword=Secret1"
post n /Account/Register "${R}2"; ok "mismatched repeat refused" 'has "do not match"'
post n /Account/Register "$R!"; post m /Account/Login "Email=n@x.example&Password=Secret1!"; get m /; ok "invited user registers and signs in" 'has Northwind'

get a /Calendar/GetEvents; ok "calendar has the user's meetings" 'has Kick-off && has /Meeting/Details/1'
get u /Calendar/GetEvents; ok "calendar hides others' meetings" 'has "[]200"'
get a /Meeting/Details/1; ok "meeting details" 'has Kick-off'
ok "branding cookie set" 'grep -q "branding.*/Content/background.png" $J/a'
get a /; ok "chat panel carries user" 'has "\"admin\">" && has "<b>admin@crm.example"'
get a /signalr/hubs; ok "chat hub proxy served" 'has chatHub'
echo "$p passed, $f failed"; ((f == 0))
