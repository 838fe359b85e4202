-- Oracle compatibility for the PostgreSQL stand-in of the Oracle database: dual, instr, to_date, trunc(date,'MM')...
CREATE EXTENSION IF NOT EXISTS orafce;
-- oracle before pg_catalog: to_date, trunc... resolve to the Oracle forms; new objects still go to public.
-- The database name is whatever start.sh created (billanalyser by default).
DO $$ BEGIN
  EXECUTE format('ALTER DATABASE %I SET search_path = "$user", public, oracle, pg_catalog', current_database());
END $$;
