#!/bin/bash
# One check a job of shared/BRIEF.md through the site as start.sh serves it, then the log-in error paths.
cd "$(dirname "$0")/.."
site=src/Online_Mobile_Store url=http://127.0.0.1:${PORT:-8080} name=Pixel$$ passed=0 failed=0
# The site's own data is set aside; an admin and an order are written as a database administrator would.
[ -e $site/App_Data.keep ] || mv $site/App_Data $site/App_Data.keep 2>/dev/null
rm -rf $site/App_Data; mkdir -p $site/App_Data run
echo '[{"A_Email":"admin@shop.com","A_Password":"admin1","Id":1}]' > $site/App_Data/Admins.json
echo '[{"Id":1,"Name":"Order of a Nokia","Price":49.5,"UserID":1}]' > $site/App_Data/OrderDetails.json
./start.sh > run/start.log 2>&1 &
server=$!
finish() {
    kill $server; wait $server
    rm -rf $site/App_Data $site/Images/$name.png run/jar; mv $site/App_Data.keep $site/App_Data 2>/dev/null
    [ $failed = 0 ] || tail -n 20 run/*.log
    echo "$passed passed, $failed failed"
}
trap finish EXIT
for i in {1..300}; do curl -sf $url/ -o /dev/null || { kill -0 $server && sleep 2; } || break; done

page() { curl -s -b run/jar -c run/jar "$url$1" "${@:2}"; }
to() { page "$1" -o /dev/null -w '%{redirect_url}' "${@:2}"; }
check() { if eval "$2"; then ((passed++)); else ((failed++)); echo "FAIL: $1"; fi; }

check "a shop page shows" '[[ $(page /Home/About) == *"<h2>About</h2>"* ]]'
check "sign up goes to Home/Index" '[ "$(to /Users/Create -d U_Name=$name -d U_Email=$name@mail.com -d U_Password=pw1)" = "$url/?count=99" ]'
check "name check: taken true, free false" '[ "$(page /Users/CheckUname?chkUname=$name)$(page /Users/CheckUname?chkUname=x$name)" = truefalse ]'
check "user logs in to Home/Index" '[ "$(to /Users/Register -d U_Email=$name@mail.com -d U_Password=pw1)" = "$url/" ]'
check "admin pages need the admin" '[[ $(to /Admin/AdminPanel) == $url/Users/Register* ]]'
check "admin logs in to AdminPanel" '[ "$(to /Users/Register -d U_Email=admin@shop.com -d U_Password=admin1)" = "$url/Admin/AdminPanel" ]'
check "empty password, malformed email: both messages" '[[ $(page /Users/Register -d U_Email=bad -d U_Password=) == *"Password is required"*"Email is not valid"* ]]'
check "unknown credentials: the form again" '[[ $(page /Users/Register -d U_Email=$name@mail.com -d U_Password=wrong) == *"<h2>Log in</h2>"* ]]'
printf 'picture of %s' $name | tee run/$name.png > run/$name.txt
check "no image: the form again" '[[ $(page /Admin/AddProducts -F P_Name=$name -F picture=@run/$name.txt) == *"<h2>Add a product</h2>"* ]]'
check "add a product with its picture" '[ "$(to /Admin/AddProducts -F P_Name=$name -F P_Price=300 -F "picture=@run/$name.png;filename=phones/$name.png")" = "$url/Admin/AdminPanel" ] &&
    [[ $(page /Admin/AdminPanel) == *"<td>$name</td>"* ]] && page /Images/$name.png | cmp -s - run/$name.png'
check "search by the start of a name" '[[ $(page /Home/GetSearch?term=${name:0:6}) == *$name* && $(page /Home/GetSearch?term=x$name) != *$name* ]]'
check "edit a product" '[ "$(to /Admin/Edit -d Id=1 -d P_Name=$name-2 -d P_Price=250)" = "$url/Admin/AdminPanel" ] &&
    [[ $(page /Admin/Details/1) == *"<h2>$name-2</h2>"*"Price: 250"* ]]'
check "delete a product" '[ "$(to /Admin/Delete/1)" = "$url/Admin/AdminPanel" ] && [[ $(page /Admin/AdminPanel) != *$name* ]]'
check "orders list" '[[ $(page /Admin/OrderPanel) == *"<td>Order of a Nokia</td>"* ]]'
[ $failed = 0 ]
