-- What the installer's Oracle steps would make and the install's scripts can't on the stand-in:
-- the program owner's database account as the installer's account step names it (Oracle user
-- names are upper case; the program logs on with the user name upper-cased). Load as root after
-- db/start-standin.sh; safe to load again.
SET sql_mode = ORACLE;
CREATE USER IF NOT EXISTS 'DRAVORIA'@'localhost' IDENTIFIED BY 'dravoria';
CREATE USER IF NOT EXISTS 'DRAVORIA'@'%' IDENTIFIED BY 'dravoria';
GRANT ALL PRIVILEGES ON *.* TO 'DRAVORIA'@'localhost';
GRANT ALL PRIVILEGES ON *.* TO 'DRAVORIA'@'%';
