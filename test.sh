#!/bin/bash
# Pays three applications through the page and reads the database.
cd "$(dirname "$0")"
bash start.sh >/dev/null || exit 1
trap 'pkill -f "fastcgi-mono|c nginx.conf"; service postgresql stop >/dev/null' EXIT
export PGHOST=localhost PGUSER=program PGPASSWORD=program
q() { psql -qtAc "$1" | paste -sd' '; }
jar=$(mktemp) passed=0 failed=0
check() { [ "$2" = "$3" ] && ((++passed)) || { ((++failed)); echo "FAIL $1: '$2', want '$3'"; }; }
post() { # loads a page and posts it back with its hidden fields, as a browser does
    local url=http://127.0.0.1:8080/$1 a=() f; shift
    for f in $(curl -sb $jar -c $jar "$url" | grep -o '__[A-Z]*" value="[^"]*' | sed 's/" value="/=/') "$@"; do a+=(--data-urlencode "$f"); done
    curl -sb $jar -c $jar -o /dev/null -w %{redirect_url} "${a[@]}" "$url"
}
q "truncate usertransactions, users, messages, operationaltransactions; insert into users values (1, 100);
insert into usertransactions (transactionid,userid,amount,transactionstatus) values ('t1',1,30,'Pending'),('t3',9,7,'Pending')"
rm -f App_Data/error.log
post stubs/Login.aspx txtName=admin txtPassword=admin btnLogin=x >/dev/null
pay() { post src/payForPersonalRetunApplication.aspx?TransactionID=$1 txtAliPayTransactionNo=$2 btnSubmit=x; }
check redirect "$(pay t1 A1)" http://127.0.0.1:8080/src/AccountingApplicationList.aspx
pay t1 A4 >/dev/null # paid already: left alone
pay t3 A3 >/dev/null # no such user: rolled back
check status "$(q "select transactionstatus from usertransactions where remark is null order by transactionid")" "Succeed Pending"
check outcome "$(q "select userid,amount,transactiontype,transactioncategory,transactionstatus,remark,createdby from usertransactions where remark > ''")" "1|30|Outcome|Personal|Succeed|A1|admin"
check balance "$(q "select balance from users")" 70
check log "$(q "select loginname,operationtype,operationdescription like '%t1,%' from operationaltransactions")" "admin|ManagementOp|t"
check message "$(q "select \"from\",\"to\",status,content like '%t1,%' from messages")" "1|1|Unread|t"
check error "$(grep -c NullReferenceException App_Data/error.log)" 1
echo "$passed passed, $failed failed"
[ $failed = 0 ]
