# Zastępstwo: serwery baz RS (Firebird) i ERP (PostgreSQL w miejscu SQL Server).
# Użycie: source stubs/bazy.sh NAZWA [--od-nowa]. Instaluje i uruchamia serwery, gdy trzeba, zakłada
# bazy NAZWA_rs.fdb (z stubs/rs.sql) i NAZWA_erp (z stubs/erp.sql), gdy ich nie ma (z --od-nowa zawsze
# na nowo), i ustawia w RS i ERP connection stringi do wpisania w oknie programu.
STUBS=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
if ! command -v isql-fb >/dev/null || [ -z "$(pg_lsclusters -h 2>/dev/null)" ]; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq firebird3.0-server postgresql >/dev/null
fi
(exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null || /usr/sbin/fbguard -daemon -forever
read -r PGWERSJA PGKLASTER _ _ _ PGDANE _ < <(pg_lsclusters -h | head -1)
if ! pg_isready -q -h localhost; then
    # Pliki blokad po serwerze zabitym bez zamknięcia: ich PID może już należeć do innego procesu.
    rm -f /var/run/postgresql/.s.PGSQL.*.lock "$PGDANE/postmaster.pid"
    pg_ctlcluster "$PGWERSJA" "$PGKLASTER" start
fi
for i in $(seq 30); do (exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null && pg_isready -q -h localhost && break; sleep 1; done
. /etc/firebird/3.0/SYSDBA.password
PLIK_RS=/var/lib/firebird/3.0/data/$1_rs.fdb
if [ "${2:-}" = --od-nowa ] || [ ! -f "$PLIK_RS" ]; then
    rm -f "$PLIK_RS"
    printf "CREATE DATABASE 'localhost:%s' USER 'SYSDBA' PASSWORD '%s' DEFAULT CHARACTER SET UTF8;\nINPUT '%s';\nCOMMIT;\n" \
        "$PLIK_RS" "$ISC_PASSWORD" "$STUBS/rs.sql" | isql-fb -q -b
fi
su postgres -c "psql -qtAc \"SELECT 1 FROM pg_roles WHERE rolname='selrebex'\"" | grep -q 1 ||
    su postgres -c "psql -qc \"CREATE ROLE selrebex LOGIN PASSWORD 'selrebex'\""
[ "${2:-}" = --od-nowa ] && su postgres -c "dropdb --if-exists $1_erp"
if ! su postgres -c "psql -lqtA" | grep -q "^$1_erp|"; then
    su postgres -c "createdb -O selrebex $1_erp"
    PGPASSWORD=selrebex psql -q -h localhost -U selrebex -d "$1_erp" -v ON_ERROR_STOP=1 -f "$STUBS/erp.sql"
fi
RS="data source=localhost;initial catalog=$PLIK_RS;user id=SYSDBA;password=$ISC_PASSWORD;charset=UTF8"
ERP="Host=localhost;Database=$1_erp;Username=selrebex;Password=selrebex"
echo "Connection string RS:  $RS"
echo "Connection string ERP: $ERP"
