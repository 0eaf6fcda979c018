-- Stand-in sample data for the DSN SHOP: loaded afresh into the local database shop by setup.sh.
drop table if exists item;
drop table if exists wide;

create table item (
  code varchar(10) primary key,
  name varchar(40),
  price numeric(8,2),
  qty integer,
  added date
);
insert into item values ('A1', 'Blue widget', 12.50, 100, '2025-01-02');
insert into item values ('B2', 'Red gadget', 3.75, 7, '2025-03-14');

-- 30 columns, more than the trial mode allows.
create table wide (id integer primary key);
do $$
begin
  for i in 1..29 loop
    execute format('alter table wide add column c%s varchar(10)', i);
  end loop;
end $$;
insert into wide (id, c1) values (1, 'first');
