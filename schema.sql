create table usertransactions (transactionid text primary key, userid int, amount numeric, transactiontype text,
    transactioncategory text, transactionstatus text, remark text, createdby text, createtime timestamp);
create table users (id int primary key, balance numeric);
create table messages ("from" int, "to" int, content text, msgcategory text, status text, createdby text, createdtime timestamp);
create table operationaltransactions (loginname text, operationtype text, operationdescription text, operationresult text,
    createdby text, createtime timestamp);
create table administrators (loginname text primary key, id serial);
insert into administrators values ('admin'); -- Web.config's user
