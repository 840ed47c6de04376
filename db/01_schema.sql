-- lorvimex catalogue: schema and tables.
CREATE SCHEMA "DATA-KATALOG";
SET search_path = "DATA-KATALOG";

CREATE TABLE users (
    id        serial PRIMARY KEY,
    user_name varchar NOT NULL UNIQUE,
    pwd       varchar NOT NULL DEFAULT '',      -- kept as given
    email     varchar UNIQUE,
    note      varchar,
    is_locked boolean NOT NULL DEFAULT false,
    scores    real    NOT NULL DEFAULT 0,
    created   timestamp NOT NULL DEFAULT localtimestamp
);

CREATE TABLE sessions (
    id      serial PRIMARY KEY,
    user_id integer NOT NULL REFERENCES users ON DELETE CASCADE,
    opened  timestamp NOT NULL DEFAULT localtimestamp,
    closed  timestamp
);

-- One row (id = 1).
CREATE TABLE settings (
    id                     integer PRIMARY KEY DEFAULT 1 CHECK (id = 1),
    max_upload_image_size  integer NOT NULL,          -- bytes
    min_client_version     double precision NOT NULL  -- Sys_CheckUser answers -3 below it
);

CREATE TABLE countries (
    id   serial PRIMARY KEY,
    name varchar NOT NULL UNIQUE
);

CREATE TABLE regions (
    id         serial PRIMARY KEY,
    name       varchar NOT NULL,
    country_id integer NOT NULL REFERENCES countries,
    creator_id integer NOT NULL REFERENCES users,
    UNIQUE (country_id, name)
);

CREATE TABLE towns (
    id         serial PRIMARY KEY,
    name       varchar NOT NULL,
    region_id  integer NOT NULL REFERENCES regions,
    creator_id integer NOT NULL REFERENCES users,
    UNIQUE (region_id, name)
);

CREATE TABLE industries_std (
    id   serial PRIMARY KEY,
    name varchar NOT NULL UNIQUE
);

CREATE TABLE industries (
    id         serial PRIMARY KEY,
    name       varchar NOT NULL UNIQUE,
    creator_id integer NOT NULL REFERENCES users
);

-- Companies (type 0) and persons (type 1).
CREATE TABLE comp_pers (
    id              serial PRIMARY KEY,
    type            integer NOT NULL,
    is_active       integer NOT NULL DEFAULT 1,
    creator_id      integer NOT NULL REFERENCES users,
    created         timestamp NOT NULL DEFAULT localtimestamp,
    name            varchar NOT NULL,
    email           varchar,
    url             varchar,
    phone_no        varchar,
    fax_no          varchar,
    country_id      integer REFERENCES countries,
    region_id       integer REFERENCES regions,
    town_id         integer REFERENCES towns,
    addr            varchar,
    industry_std_id integer REFERENCES industries_std,
    industry_id     integer REFERENCES industries,
    text            text,
    keywords        varchar,
    image           bytea
);

-- Values typed for world messages: type 0 offer, 1 looking for.
CREATE TABLE offer_look_for (
    id    serial PRIMARY KEY,
    type  integer NOT NULL,
    value varchar NOT NULL,
    UNIQUE (type, value)
);

CREATE TABLE world_msgs (
    id          serial PRIMARY KEY,
    creator_id  integer NOT NULL REFERENCES users,
    created     timestamp NOT NULL DEFAULT localtimestamp,
    is_active   integer NOT NULL DEFAULT 1,
    customer_id integer REFERENCES comp_pers,
    offer_id    integer REFERENCES offer_look_for,
    look_for_id integer REFERENCES offer_look_for,
    text        text
);

CREATE TABLE world_msg_images (
    id        serial PRIMARY KEY,
    wr_msg_id integer NOT NULL REFERENCES world_msgs ON DELETE CASCADE,
    image     bytea NOT NULL
);

CREATE TABLE search_requests (
    id      serial PRIMARY KEY,
    user_id integer NOT NULL REFERENCES users ON DELETE CASCADE,
    request varchar,
    is_clb  integer NOT NULL DEFAULT 0,   -- 1: answer by e-mail callback
    created timestamp NOT NULL DEFAULT localtimestamp
);

CREATE TABLE search_res_comp_pers (
    request_id   integer NOT NULL REFERENCES search_requests ON DELETE CASCADE,
    comp_pers_id integer NOT NULL REFERENCES comp_pers ON DELETE CASCADE,
    PRIMARY KEY (request_id, comp_pers_id)
);

CREATE TABLE search_res_world_msgs (
    request_id integer NOT NULL REFERENCES search_requests ON DELETE CASCADE,
    wr_msg_id  integer NOT NULL REFERENCES world_msgs ON DELETE CASCADE,
    PRIMARY KEY (request_id, wr_msg_id)
);

-- Favourites never block deleting what they point to.
CREATE TABLE favorites (
    id           serial PRIMARY KEY,
    user_id      integer NOT NULL REFERENCES users ON DELETE CASCADE,
    comp_pers_id integer REFERENCES comp_pers ON DELETE CASCADE,
    wr_msg_id    integer REFERENCES world_msgs ON DELETE CASCADE,
    text         text,
    created      timestamp NOT NULL DEFAULT localtimestamp,
    UNIQUE (user_id, wr_msg_id)
);
