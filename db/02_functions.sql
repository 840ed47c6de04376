-- lorvimex catalogue: the functions the program calls.
-- Result codes: 1 success, -2 duplicate name or record locked, 0 not found / failure.
-- Every plpgsql body starts with "#variable_conflict use_variable": an unqualified name is a
-- parameter, table columns are always written with their table alias.
-- Foreign-key violations (SQLSTATE 23503) are not caught: the program reports them.
SET search_path = "DATA-KATALOG";

--------------------------------------------------------------------------- application

CREATE FUNCTION "App_GetRegUsersNo"() RETURNS integer
LANGUAGE sql SET search_path = "DATA-KATALOG" AS $$
    SELECT count(*)::integer FROM users;
$$;

CREATE FUNCTION "App_GetMaxUploadImageSize"() RETURNS integer
LANGUAGE sql SET search_path = "DATA-KATALOG" AS $$
    SELECT s.max_upload_image_size FROM settings s;
$$;

--------------------------------------------------------------------------- users, sessions

-- -1 wrong name or password, -2 account blocked, -3 client older than settings.min_client_version.
CREATE FUNCTION "Sys_CheckUser"(user_name varchar, pwd varchar, internal_version_no double precision,
                                OUT user_id integer, OUT result integer)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
DECLARE
    uid integer; upwd varchar; ulocked boolean;
BEGIN
    SELECT u.id, u.pwd, u.is_locked INTO uid, upwd, ulocked FROM users u WHERE u.user_name = user_name;
    IF uid IS NULL OR upwd <> coalesce(pwd, '') THEN
        result := -1; RETURN;
    END IF;
    IF ulocked THEN
        result := -2; RETURN;
    END IF;
    IF internal_version_no < (SELECT s.min_client_version FROM settings s) THEN
        result := -3; RETURN;
    END IF;
    user_id := uid;
    result := 1;
END $$;

CREATE FUNCTION "Sys_CreateNewUser"(user_name varchar, pwd varchar, email varchar, note varchar) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    INSERT INTO users (user_name, pwd, email, note) VALUES (user_name, coalesce(pwd, ''), email, note);
    RETURN 1;
EXCEPTION WHEN unique_violation THEN
    RETURN -2;
END $$;

-- 1 when the name is free.
CREATE FUNCTION "Sys_CheckUserAvail"(user_name varchar) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    IF user_name IS NULL OR EXISTS (SELECT 1 FROM users u WHERE u.user_name = user_name) THEN
        RETURN 0;
    END IF;
    RETURN 1;
END $$;

CREATE FUNCTION "Sys_SelectUser"(user_id integer, lock_rec boolean,
                                 OUT user_name varchar, OUT pwd varchar, OUT email varchar, OUT note varchar,
                                 OUT is_locked boolean, OUT scores real, OUT result integer)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    IF lock_rec THEN
        BEGIN
            PERFORM 1 FROM users u WHERE u.id = user_id FOR UPDATE NOWAIT;
        EXCEPTION WHEN lock_not_available THEN
            result := -2; RETURN;
        END;
    END IF;
    SELECT u.user_name, u.pwd, u.email, u.note, u.is_locked, u.scores
      INTO user_name, pwd, email, note, is_locked, scores
      FROM users u WHERE u.id = user_id;
    result := CASE WHEN FOUND THEN 1 ELSE 0 END;
END $$;

CREATE FUNCTION "Sys_UpdateUser"(user_id integer, user_name varchar, email varchar, note varchar) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    UPDATE users u SET user_name = user_name, email = email, note = note WHERE u.id = user_id;
    RETURN CASE WHEN FOUND THEN 1 ELSE 0 END;
EXCEPTION WHEN unique_violation THEN
    RETURN -2;
END $$;

CREATE FUNCTION "Sys_ChangeUserPwd"(user_name varchar, old_pwd varchar, new_pwd varchar) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    UPDATE users u SET pwd = coalesce(new_pwd, '')
     WHERE u.user_name = user_name AND u.pwd = coalesce(old_pwd, '');
    RETURN CASE WHEN FOUND THEN 1 ELSE 0 END;
END $$;

-- i = 1: name and e-mail must match; i = 2: e-mail only; i = 0: name only.
CREATE FUNCTION "Sys_RecoverUser"(user_name varchar, email varchar, i integer) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    IF EXISTS (SELECT 1 FROM users u
                WHERE (i = 2 OR u.user_name = user_name)
                  AND (i = 0 OR u.email = email)) THEN
        RETURN 1;
    END IF;
    RETURN 0;
END $$;

CREATE FUNCTION "Sys_OpenSession"(user_name varchar, OUT session_id integer, OUT result integer)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
DECLARE
    uid integer;
BEGIN
    SELECT u.id INTO uid FROM users u WHERE u.user_name = user_name;
    IF uid IS NULL THEN
        result := 0; RETURN;
    END IF;
    INSERT INTO sessions AS s (user_id) VALUES (uid) RETURNING s.id INTO session_id;
    result := 1;
END $$;

CREATE FUNCTION "Sys_CloseSession"(session_id integer) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    UPDATE sessions s SET closed = localtimestamp WHERE s.id = session_id;
    RETURN CASE WHEN FOUND THEN 1 ELSE 0 END;
END $$;

--------------------------------------------------------------------------- reference lists

CREATE FUNCTION "Ref_SelectCountries"()
RETURNS TABLE ("COUNTRY_ID" integer, "COUNTRY_NAME" varchar)
LANGUAGE sql SET search_path = "DATA-KATALOG" AS $$
    SELECT c.id, c.name FROM countries c ORDER BY c.name;
$$;

CREATE FUNCTION "Ref_SelectIndustriesStd"()
RETURNS TABLE ("INDUSTRY_ID" integer, "INDUSTRY_NAME" varchar)
LANGUAGE sql SET search_path = "DATA-KATALOG" AS $$
    SELECT s.id, s.name FROM industries_std s ORDER BY s.name;
$$;

-- Regions, towns and industries: everybody sees them, only the creator renames or deletes them
-- (another user gets 0).

CREATE FUNCTION "Ref_SelectIndustries"(user_id integer)
RETURNS TABLE ("INDUSTRY_ID" integer, "INDUSTRY_NAME" varchar, "CREATOR_ID" integer, "IS_CREATOR" text)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT i.id, i.name, i.creator_id, CASE WHEN i.creator_id = user_id THEN 'Yes' ELSE 'No' END
      FROM industries i ORDER BY i.name;
END $$;

CREATE FUNCTION "Ref_CreateNewIndustry"(industry_name varchar, user_id integer) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    INSERT INTO industries (name, creator_id) VALUES (industry_name, user_id);
    RETURN 1;
EXCEPTION WHEN unique_violation THEN
    RETURN -2;
END $$;

CREATE FUNCTION "Ref_UpdateIndustry"(industry_id integer, industry_name varchar, user_id integer) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    UPDATE industries i SET name = industry_name WHERE i.id = industry_id AND i.creator_id = user_id;
    RETURN CASE WHEN FOUND THEN 1 ELSE 0 END;
EXCEPTION WHEN unique_violation THEN
    RETURN -2;
END $$;

CREATE FUNCTION "Ref_DeleteIndustry"(industry_id integer, user_id integer) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    DELETE FROM industries i WHERE i.id = industry_id AND i.creator_id = user_id;
    RETURN CASE WHEN FOUND THEN 1 ELSE 0 END;
END $$;

CREATE FUNCTION "Ref_SelectRegions"(country_id integer, user_id integer)
RETURNS TABLE ("REGION_ID" integer, "REGION_NAME" varchar, "COUNTRY_ID" integer, "CREATOR_ID" integer, "IS_CREATOR" text)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT r.id, r.name, r.country_id, r.creator_id, CASE WHEN r.creator_id = user_id THEN 'Yes' ELSE 'No' END
      FROM regions r WHERE r.country_id = country_id ORDER BY r.name;
END $$;

CREATE FUNCTION "Ref_CreateNewRegion"(region_name varchar, country_id integer, user_id integer) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    INSERT INTO regions (name, country_id, creator_id) VALUES (region_name, country_id, user_id);
    RETURN 1;
EXCEPTION WHEN unique_violation THEN
    RETURN -2;
END $$;

CREATE FUNCTION "Ref_UpdateRegion"(region_id integer, region_name varchar, user_id integer) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    UPDATE regions r SET name = region_name WHERE r.id = region_id AND r.creator_id = user_id;
    RETURN CASE WHEN FOUND THEN 1 ELSE 0 END;
EXCEPTION WHEN unique_violation THEN
    RETURN -2;
END $$;

CREATE FUNCTION "Ref_DeleteRegion"(region_id integer, user_id integer) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    DELETE FROM regions r WHERE r.id = region_id AND r.creator_id = user_id;
    RETURN CASE WHEN FOUND THEN 1 ELSE 0 END;
END $$;

CREATE FUNCTION "Ref_SelectTowns"(region_id integer, user_id integer)
RETURNS TABLE ("TOWN_ID" integer, "TOWN_NAME" varchar, "REGION_ID" integer, "CREATOR_ID" integer, "IS_CREATOR" text)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT t.id, t.name, t.region_id, t.creator_id, CASE WHEN t.creator_id = user_id THEN 'Yes' ELSE 'No' END
      FROM towns t WHERE t.region_id = region_id ORDER BY t.name;
END $$;

CREATE FUNCTION "Ref_CreateNewTown"(town_name varchar, region_id integer, user_id integer) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    INSERT INTO towns (name, region_id, creator_id) VALUES (town_name, region_id, user_id);
    RETURN 1;
EXCEPTION WHEN unique_violation THEN
    RETURN -2;
END $$;

CREATE FUNCTION "Ref_UpdateTown"(town_id integer, town_name varchar, user_id integer) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    UPDATE towns t SET name = town_name WHERE t.id = town_id AND t.creator_id = user_id;
    RETURN CASE WHEN FOUND THEN 1 ELSE 0 END;
EXCEPTION WHEN unique_violation THEN
    RETURN -2;
END $$;

CREATE FUNCTION "Ref_DeleteTown"(town_id integer, user_id integer) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    DELETE FROM towns t WHERE t.id = town_id AND t.creator_id = user_id;
    RETURN CASE WHEN FOUND THEN 1 ELSE 0 END;
END $$;

-- All values of one type (0 offer, 1 looking for).
CREATE FUNCTION "Ref_SelectOfferLookForList2"(type integer)
RETURNS TABLE ("ID" integer, "VALUE" varchar)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT v.id, v.value FROM offer_look_for v WHERE v.type = type ORDER BY v.value;
END $$;

-- Values of one type used by active messages whose customer lies in the place (0 = any);
-- QNT = number of such messages.
CREATE FUNCTION "Ref_SelectOfferLookForList"(flt_type integer, flt_country_id integer,
                                             flt_region_id integer, flt_town_id integer)
RETURNS TABLE ("ID" integer, "VALUE" varchar, "QNT" integer)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT v.id, v.value, count(*)::integer
      FROM offer_look_for v
      JOIN world_msgs m ON (v.type = 0 AND m.offer_id = v.id) OR (v.type = 1 AND m.look_for_id = v.id)
      JOIN comp_pers c ON c.id = m.customer_id
     WHERE v.type = flt_type
       AND m.is_active = 1
       AND (coalesce(flt_country_id, 0) = 0 OR c.country_id = flt_country_id)
       AND (coalesce(flt_region_id, 0) = 0 OR c.region_id = flt_region_id)
       AND (coalesce(flt_town_id, 0) = 0 OR c.town_id = flt_town_id)
     GROUP BY v.id, v.value
     ORDER BY v.value;
END $$;

--------------------------------------------------------------------------- companies & persons

-- The user's own entries. flt_is_active -1 all; flt_type -1 any; 0 (or NULL) in a place or
-- industry filter means any.
CREATE FUNCTION "Doc_SelectCompPersListGeoInd"(user_id integer, flt_is_active integer, flt_type integer,
        flt_country_id integer, flt_region_id integer, flt_town_id integer,
        flt_industry_std_id integer, flt_industry_id integer)
RETURNS TABLE ("COMP_PERS_ID" integer, "TYPE" integer, "TYPE_TEXT" text, "IS_ACTIVE" integer, "IS_ACTIVE_TEXT" text,
               "CREATED" timestamp, "NAME" varchar, "EMAIL" varchar, "URL" varchar, "PHONE_NO" varchar, "FAX_NO" varchar,
               "COUNTRY_ID" integer, "COUNTRY_NAME" varchar, "REGION_ID" integer, "REGION_NAME" varchar,
               "TOWN_ID" integer, "TOWN_NAME" varchar, "ADDR" varchar, "INDUSTRY_STD_ID" integer, "INDUSTRY_STD_NAME" varchar,
               "INDUSTRY_ID" integer, "INDUSTRY_NAME" varchar, "TEXT" text, "KEYWORDS" varchar)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT c.id, c.type, CASE WHEN c.type = 0 THEN 'Company' ELSE 'Person' END,
           c.is_active, CASE WHEN c.is_active = 1 THEN 'Yes' ELSE 'No' END,
           c.created, c.name, c.email, c.url, c.phone_no, c.fax_no,
           c.country_id, co.name, c.region_id, r.name, c.town_id, t.name, c.addr,
           c.industry_std_id, s.name, c.industry_id, i.name, c.text, c.keywords
      FROM comp_pers c
      LEFT JOIN countries co ON co.id = c.country_id
      LEFT JOIN regions r ON r.id = c.region_id
      LEFT JOIN towns t ON t.id = c.town_id
      LEFT JOIN industries_std s ON s.id = c.industry_std_id
      LEFT JOIN industries i ON i.id = c.industry_id
     WHERE c.creator_id = user_id
       AND (coalesce(flt_is_active, -1) = -1 OR c.is_active = flt_is_active)
       AND (coalesce(flt_type, -1) = -1 OR c.type = flt_type)
       AND (coalesce(flt_country_id, 0) = 0 OR c.country_id = flt_country_id)
       AND (coalesce(flt_region_id, 0) = 0 OR c.region_id = flt_region_id)
       AND (coalesce(flt_town_id, 0) = 0 OR c.town_id = flt_town_id)
       AND (coalesce(flt_industry_std_id, 0) = 0 OR c.industry_std_id = flt_industry_std_id)
       AND (coalesce(flt_industry_id, 0) = 0 OR c.industry_id = flt_industry_id)
     ORDER BY c.name, c.id;
END $$;

CREATE FUNCTION "Doc_SelectCompPersListGeo"(user_id integer, flt_is_active integer, flt_type integer,
        flt_country_id integer, flt_region_id integer, flt_town_id integer)
RETURNS TABLE ("COMP_PERS_ID" integer, "TYPE" integer, "TYPE_TEXT" text, "IS_ACTIVE" integer, "IS_ACTIVE_TEXT" text,
               "CREATED" timestamp, "NAME" varchar, "EMAIL" varchar, "URL" varchar, "PHONE_NO" varchar, "FAX_NO" varchar,
               "COUNTRY_ID" integer, "COUNTRY_NAME" varchar, "REGION_ID" integer, "REGION_NAME" varchar,
               "TOWN_ID" integer, "TOWN_NAME" varchar, "ADDR" varchar, "INDUSTRY_STD_ID" integer, "INDUSTRY_STD_NAME" varchar,
               "INDUSTRY_ID" integer, "INDUSTRY_NAME" varchar, "TEXT" text, "KEYWORDS" varchar)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY SELECT * FROM "Doc_SelectCompPersListGeoInd"(user_id, flt_is_active, flt_type,
                                                               flt_country_id, flt_region_id, flt_town_id, 0, 0);
END $$;

CREATE FUNCTION "Doc_SelectCompPersList"(user_id integer, flt_is_active integer)
RETURNS TABLE ("COMP_PERS_ID" integer, "TYPE" integer, "TYPE_TEXT" text, "IS_ACTIVE" integer, "IS_ACTIVE_TEXT" text,
               "CREATED" timestamp, "NAME" varchar, "EMAIL" varchar, "URL" varchar, "PHONE_NO" varchar, "FAX_NO" varchar,
               "COUNTRY_ID" integer, "COUNTRY_NAME" varchar, "REGION_ID" integer, "REGION_NAME" varchar,
               "TOWN_ID" integer, "TOWN_NAME" varchar, "ADDR" varchar, "INDUSTRY_STD_ID" integer, "INDUSTRY_STD_NAME" varchar,
               "INDUSTRY_ID" integer, "INDUSTRY_NAME" varchar, "TEXT" text, "KEYWORDS" varchar)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY SELECT * FROM "Doc_SelectCompPersListGeoInd"(user_id, flt_is_active, -1, 0, 0, 0, 0, 0);
END $$;

-- 0 in a place or industry id is stored as NULL.
CREATE FUNCTION "Doc_CreateNewCompPers"(type integer, is_active integer, user_id integer, name varchar,
        email varchar, url varchar, phone_no varchar, fax_no varchar, country_id integer, region_id integer,
        town_id integer, addr varchar, industry_std_id integer, industry_id integer, text text,
        keywords varchar, image bytea) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    INSERT INTO comp_pers (type, is_active, creator_id, name, email, url, phone_no, fax_no,
                           country_id, region_id, town_id, addr, industry_std_id, industry_id,
                           text, keywords, image)
    VALUES (type, is_active, user_id, name, email, url, phone_no, fax_no,
            nullif(country_id, 0), nullif(region_id, 0), nullif(town_id, 0), addr,
            nullif(industry_std_id, 0), nullif(industry_id, 0), text, keywords, image);
    RETURN 1;
END $$;

CREATE FUNCTION "Doc_SelectCompPers"(comp_pers_id integer, lock_rec boolean,
        OUT type integer, OUT is_active integer, OUT creator_id integer, OUT created timestamp,
        OUT name varchar, OUT email varchar, OUT url varchar, OUT phone_no varchar, OUT fax_no varchar,
        OUT country_id integer, OUT country_name varchar, OUT region_id integer, OUT region_name varchar,
        OUT town_id integer, OUT town_name varchar, OUT addr varchar,
        OUT industry_std_id integer, OUT industry_std_name varchar, OUT industry_id integer, OUT industry_name varchar,
        OUT text text, OUT keywords varchar, OUT image bytea, OUT result integer)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    IF lock_rec THEN
        BEGIN
            PERFORM 1 FROM comp_pers c WHERE c.id = comp_pers_id FOR UPDATE NOWAIT;
        EXCEPTION WHEN lock_not_available THEN
            result := -2; RETURN;
        END;
    END IF;
    SELECT c.type, c.is_active, c.creator_id, c.created, c.name, c.email, c.url, c.phone_no, c.fax_no,
           c.country_id, co.name, c.region_id, r.name, c.town_id, t.name, c.addr,
           c.industry_std_id, s.name, c.industry_id, i.name, c.text, c.keywords, c.image
      INTO type, is_active, creator_id, created, name, email, url, phone_no, fax_no,
           country_id, country_name, region_id, region_name, town_id, town_name, addr,
           industry_std_id, industry_std_name, industry_id, industry_name, text, keywords, image
      FROM comp_pers c
      LEFT JOIN countries co ON co.id = c.country_id
      LEFT JOIN regions r ON r.id = c.region_id
      LEFT JOIN towns t ON t.id = c.town_id
      LEFT JOIN industries_std s ON s.id = c.industry_std_id
      LEFT JOIN industries i ON i.id = c.industry_id
     WHERE c.id = comp_pers_id;
    result := CASE WHEN FOUND THEN 1 ELSE 0 END;
END $$;

CREATE FUNCTION "Doc_UpdateCompPers"(comp_pers_id integer, type integer, is_active integer, name varchar,
        email varchar, url varchar, phone_no varchar, fax_no varchar, country_id integer, region_id integer,
        town_id integer, addr varchar, industry_std_id integer, industry_id integer, text text,
        keywords varchar, image bytea) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    UPDATE comp_pers c
       SET type = type, is_active = is_active, name = name, email = email, url = url,
           phone_no = phone_no, fax_no = fax_no, country_id = nullif(country_id, 0),
           region_id = nullif(region_id, 0), town_id = nullif(town_id, 0), addr = addr,
           industry_std_id = nullif(industry_std_id, 0), industry_id = nullif(industry_id, 0),
           text = text, keywords = keywords, image = image
     WHERE c.id = comp_pers_id;
    RETURN CASE WHEN FOUND THEN 1 ELSE 0 END;
END $$;

-- -2 when another transaction holds the row; a message still naming it as customer raises 23503.
CREATE FUNCTION "Doc_DeleteCompPers"(id integer) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    BEGIN
        PERFORM 1 FROM comp_pers c WHERE c.id = id FOR UPDATE NOWAIT;
    EXCEPTION WHEN lock_not_available THEN
        RETURN -2;
    END;
    DELETE FROM comp_pers c WHERE c.id = id;
    RETURN CASE WHEN FOUND THEN 1 ELSE 0 END;
END $$;

-- Ids of the messages whose customer is the entry, comma-separated; '' when none.
CREATE FUNCTION "Doc_GetWorldMsgIdListByParentId"(comp_pers_id integer) RETURNS text
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    RETURN coalesce((SELECT string_agg(m.id::text, ',' ORDER BY m.id)
                       FROM world_msgs m WHERE m.customer_id = comp_pers_id), '');
END $$;

--------------------------------------------------------------------------- world messages

CREATE FUNCTION "Doc_SelectWorldMsgList"(user_id integer, flt_is_active integer)
RETURNS TABLE ("WR_MSG_ID" integer, "IS_ACTIVE" integer, "IS_ACTIVE_TEXT" text, "CREATED" timestamp,
               "CUSTOMER_ID" integer, "CUSTOMER_NAME" varchar, "CUSTOMER_EMAIL" varchar, "CUSTOMER_PHONE_NO" varchar,
               "OFFER_ID" integer, "OFFER" varchar, "LOOK_FOR_ID" integer, "LOOK_FOR" varchar, "TEXT" text)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT m.id, m.is_active, CASE WHEN m.is_active = 1 THEN 'Yes' ELSE 'No' END, m.created,
           m.customer_id, c.name, c.email, c.phone_no, m.offer_id, o.value, m.look_for_id, l.value, m.text
      FROM world_msgs m
      LEFT JOIN comp_pers c ON c.id = m.customer_id
      LEFT JOIN offer_look_for o ON o.id = m.offer_id
      LEFT JOIN offer_look_for l ON l.id = m.look_for_id
     WHERE m.creator_id = user_id
       AND (coalesce(flt_is_active, -1) = -1 OR m.is_active = flt_is_active)
     ORDER BY m.id;
END $$;

-- Messages of all users whose offer or looking-for is the given value (0 = any) and whose
-- customer lies in the place (0 = any).
CREATE FUNCTION "Doc_SelectWorldMsgListGeo"(flt_offer_look_for_id integer, flt_is_active integer,
        flt_country_id integer, flt_region_id integer, flt_town_id integer)
RETURNS TABLE ("WR_MSG_ID" integer, "IS_ACTIVE" integer, "IS_ACTIVE_TEXT" text, "CREATED" timestamp,
               "CUSTOMER_ID" integer, "CUSTOMER_NAME" varchar, "CUSTOMER_EMAIL" varchar, "CUSTOMER_PHONE_NO" varchar,
               "OFFER_ID" integer, "OFFER" varchar, "LOOK_FOR_ID" integer, "LOOK_FOR" varchar, "TEXT" text)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT m.id, m.is_active, CASE WHEN m.is_active = 1 THEN 'Yes' ELSE 'No' END, m.created,
           m.customer_id, c.name, c.email, c.phone_no, m.offer_id, o.value, m.look_for_id, l.value, m.text
      FROM world_msgs m
      LEFT JOIN comp_pers c ON c.id = m.customer_id
      LEFT JOIN offer_look_for o ON o.id = m.offer_id
      LEFT JOIN offer_look_for l ON l.id = m.look_for_id
     WHERE (coalesce(flt_offer_look_for_id, 0) = 0
            OR m.offer_id = flt_offer_look_for_id OR m.look_for_id = flt_offer_look_for_id)
       AND (coalesce(flt_is_active, -1) = -1 OR m.is_active = flt_is_active)
       AND (coalesce(flt_country_id, 0) = 0 OR c.country_id = flt_country_id)
       AND (coalesce(flt_region_id, 0) = 0 OR c.region_id = flt_region_id)
       AND (coalesce(flt_town_id, 0) = 0 OR c.town_id = flt_town_id)
     ORDER BY m.id;
END $$;

-- offer_id / look_for_id 0 or NULL with a text: the text is looked up among the values of its
-- type (0 offer, 1 looking for) and added when missing; no text: no value.
-- Returns the new message id.
CREATE FUNCTION "Doc_CreateNewWorldMsg"(is_active integer, user_id integer, customer_id integer,
        offer_id integer, offer varchar, look_for_id integer, look_for varchar, text text) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
DECLARE
    new_id integer;
BEGIN
    offer_id := nullif(offer_id, 0);
    IF offer_id IS NULL AND coalesce(offer, '') <> '' THEN
        SELECT v.id INTO offer_id FROM offer_look_for v WHERE v.type = 0 AND v.value = offer;
        IF offer_id IS NULL THEN
            INSERT INTO offer_look_for AS v (type, value) VALUES (0, offer) RETURNING v.id INTO offer_id;
        END IF;
    END IF;
    look_for_id := nullif(look_for_id, 0);
    IF look_for_id IS NULL AND coalesce(look_for, '') <> '' THEN
        SELECT v.id INTO look_for_id FROM offer_look_for v WHERE v.type = 1 AND v.value = look_for;
        IF look_for_id IS NULL THEN
            INSERT INTO offer_look_for AS v (type, value) VALUES (1, look_for) RETURNING v.id INTO look_for_id;
        END IF;
    END IF;
    INSERT INTO world_msgs AS m (creator_id, is_active, customer_id, offer_id, look_for_id, text)
    VALUES (user_id, is_active, nullif(customer_id, 0), offer_id, look_for_id, text)
    RETURNING m.id INTO new_id;
    RETURN new_id;
EXCEPTION WHEN unique_violation THEN   -- the same value added at the same moment by another session
    RETURN -2;
END $$;

CREATE FUNCTION "Doc_UpdateWorldMsg"(wr_msg_id integer, is_active integer, user_id integer, customer_id integer,
        offer_id integer, offer varchar, look_for_id integer, look_for varchar, text text) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    offer_id := nullif(offer_id, 0);
    IF offer_id IS NULL AND coalesce(offer, '') <> '' THEN
        SELECT v.id INTO offer_id FROM offer_look_for v WHERE v.type = 0 AND v.value = offer;
        IF offer_id IS NULL THEN
            INSERT INTO offer_look_for AS v (type, value) VALUES (0, offer) RETURNING v.id INTO offer_id;
        END IF;
    END IF;
    look_for_id := nullif(look_for_id, 0);
    IF look_for_id IS NULL AND coalesce(look_for, '') <> '' THEN
        SELECT v.id INTO look_for_id FROM offer_look_for v WHERE v.type = 1 AND v.value = look_for;
        IF look_for_id IS NULL THEN
            INSERT INTO offer_look_for AS v (type, value) VALUES (1, look_for) RETURNING v.id INTO look_for_id;
        END IF;
    END IF;
    UPDATE world_msgs m
       SET is_active = is_active, customer_id = nullif(customer_id, 0),
           offer_id = offer_id, look_for_id = look_for_id, text = text
     WHERE m.id = wr_msg_id;
    RETURN CASE WHEN FOUND THEN 1 ELSE 0 END;
EXCEPTION WHEN unique_violation THEN
    RETURN -2;
END $$;

-- Customer, offer and looking-for joined in; the first image (lowest id) and the number of images.
CREATE FUNCTION "Doc_SelectWorldMsg"(wr_msg_id integer, lock_rec boolean,
        OUT is_active integer, OUT creator_id integer, OUT created timestamp,
        OUT customer_id integer, OUT customer_name varchar, OUT customer_email varchar, OUT customer_phone_no varchar,
        OUT offer_id integer, OUT offer varchar, OUT look_for_id integer, OUT look_for varchar, OUT text text,
        OUT image_id integer, OUT image bytea, OUT image_qnt integer, OUT result integer)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    IF lock_rec THEN
        BEGIN
            PERFORM 1 FROM world_msgs m WHERE m.id = wr_msg_id FOR UPDATE NOWAIT;
        EXCEPTION WHEN lock_not_available THEN
            result := -2; RETURN;
        END;
    END IF;
    SELECT m.is_active, m.creator_id, m.created, m.customer_id, c.name, c.email, c.phone_no,
           m.offer_id, o.value, m.look_for_id, l.value, m.text
      INTO is_active, creator_id, created, customer_id, customer_name, customer_email, customer_phone_no,
           offer_id, offer, look_for_id, look_for, text
      FROM world_msgs m
      LEFT JOIN comp_pers c ON c.id = m.customer_id
      LEFT JOIN offer_look_for o ON o.id = m.offer_id
      LEFT JOIN offer_look_for l ON l.id = m.look_for_id
     WHERE m.id = wr_msg_id;
    IF NOT FOUND THEN
        result := 0; RETURN;
    END IF;
    SELECT g.id, g.image INTO image_id, image
      FROM world_msg_images g WHERE g.wr_msg_id = wr_msg_id ORDER BY g.id LIMIT 1;
    SELECT count(*)::integer INTO image_qnt FROM world_msg_images g WHERE g.wr_msg_id = wr_msg_id;
    result := 1;
END $$;

-- -2 when another transaction holds the row; images, search results and favourites go with it.
CREATE FUNCTION "Doc_DeleteWorldMsg"(id integer) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    BEGIN
        PERFORM 1 FROM world_msgs m WHERE m.id = id FOR UPDATE NOWAIT;
    EXCEPTION WHEN lock_not_available THEN
        RETURN -2;
    END;
    DELETE FROM world_msgs m WHERE m.id = id;
    RETURN CASE WHEN FOUND THEN 1 ELSE 0 END;
END $$;

CREATE FUNCTION "Doc_CreateNewWorldMsgImage"(wr_msg_id integer, image bytea) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    IF image IS NULL THEN
        RETURN 0;
    END IF;
    INSERT INTO world_msg_images (wr_msg_id, image) VALUES (wr_msg_id, image);
    RETURN 1;
END $$;

CREATE FUNCTION "Doc_DeleteWorldMsgImage"(image_id integer) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    BEGIN
        PERFORM 1 FROM world_msg_images g WHERE g.id = image_id FOR UPDATE NOWAIT;
    EXCEPTION WHEN lock_not_available THEN
        RETURN -2;
    END;
    DELETE FROM world_msg_images g WHERE g.id = image_id;
    RETURN CASE WHEN FOUND THEN 1 ELSE 0 END;
END $$;

-- The image_no-th image (1-based, by id) of the message; NULLs when there is none.
CREATE FUNCTION "Doc_SelectWorldMsgImage"(image_no integer, wr_msg_id integer,
                                          OUT image_id integer, OUT image bytea)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    IF image_no >= 1 THEN
        SELECT g.id, g.image INTO image_id, image
          FROM world_msg_images g WHERE g.wr_msg_id = wr_msg_id
         ORDER BY g.id OFFSET image_no - 1 LIMIT 1;
    END IF;
END $$;

--------------------------------------------------------------------------- search

-- Stores the request and, as its results, the active entries and active messages containing
-- the request text (case-insensitive). Returns the new request id.
CREATE FUNCTION "Doc_ExecuteSearch"(user_id integer, request varchar, is_clb integer) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
DECLARE
    rid integer;
    r   text := lower(request);
BEGIN
    INSERT INTO search_requests AS q (user_id, request, is_clb)
    VALUES (user_id, request, coalesce(is_clb, 0))
    RETURNING q.id INTO rid;

    INSERT INTO search_res_comp_pers (request_id, comp_pers_id)
    SELECT rid, c.id FROM comp_pers c
     WHERE c.is_active = 1
       AND (strpos(lower(c.name), r) > 0 OR strpos(lower(c.text), r) > 0
            OR strpos(lower(c.keywords), r) > 0 OR strpos(lower(c.email), r) > 0);

    INSERT INTO search_res_world_msgs (request_id, wr_msg_id)
    SELECT rid, m.id FROM world_msgs m
      LEFT JOIN offer_look_for o ON o.id = m.offer_id
      LEFT JOIN offer_look_for l ON l.id = m.look_for_id
      LEFT JOIN comp_pers c ON c.id = m.customer_id
     WHERE m.is_active = 1
       AND (strpos(lower(m.text), r) > 0 OR strpos(lower(o.value), r) > 0
            OR strpos(lower(l.value), r) > 0 OR strpos(lower(c.name), r) > 0);

    RETURN rid;
END $$;

CREATE FUNCTION "Doc_SelectSearchRequestList"(user_id integer)
RETURNS TABLE ("ID" integer, "CREATED" timestamp, "IS_CLB" integer, "IS_CLB_TEXT" text, "REQUEST" varchar)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT q.id, q.created, q.is_clb, CASE WHEN q.is_clb = 1 THEN 'Yes' ELSE 'No' END, q.request
      FROM search_requests q WHERE q.user_id = user_id ORDER BY q.id;
END $$;

-- The entries found by all the user's requests (flt_is_active -1 all).
CREATE FUNCTION "Doc_SelectCompPersListSrcRes"(user_id integer, flt_is_active integer)
RETURNS TABLE ("COMP_PERS_ID" integer, "TYPE" integer, "TYPE_TEXT" text, "IS_ACTIVE" integer, "IS_ACTIVE_TEXT" text,
               "CREATED" timestamp, "NAME" varchar, "EMAIL" varchar, "URL" varchar, "PHONE_NO" varchar, "FAX_NO" varchar,
               "COUNTRY_ID" integer, "COUNTRY_NAME" varchar, "REGION_ID" integer, "REGION_NAME" varchar,
               "TOWN_ID" integer, "TOWN_NAME" varchar, "ADDR" varchar, "INDUSTRY_STD_ID" integer, "INDUSTRY_STD_NAME" varchar,
               "INDUSTRY_ID" integer, "INDUSTRY_NAME" varchar, "TEXT" text, "KEYWORDS" varchar, "REQUEST_ID" integer)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT c.id, c.type, CASE WHEN c.type = 0 THEN 'Company' ELSE 'Person' END,
           c.is_active, CASE WHEN c.is_active = 1 THEN 'Yes' ELSE 'No' END,
           c.created, c.name, c.email, c.url, c.phone_no, c.fax_no,
           c.country_id, co.name, c.region_id, r.name, c.town_id, t.name, c.addr,
           c.industry_std_id, s.name, c.industry_id, i.name, c.text, c.keywords, q.id
      FROM search_requests q
      JOIN search_res_comp_pers sr ON sr.request_id = q.id
      JOIN comp_pers c ON c.id = sr.comp_pers_id
      LEFT JOIN countries co ON co.id = c.country_id
      LEFT JOIN regions r ON r.id = c.region_id
      LEFT JOIN towns t ON t.id = c.town_id
      LEFT JOIN industries_std s ON s.id = c.industry_std_id
      LEFT JOIN industries i ON i.id = c.industry_id
     WHERE q.user_id = user_id
       AND (coalesce(flt_is_active, -1) = -1 OR c.is_active = flt_is_active)
     ORDER BY q.id, c.name, c.id;
END $$;

-- The messages found by all the user's requests (flt_is_active -1 all).
CREATE FUNCTION "Doc_SelectWorldMsgListSrcRes"(user_id integer, flt_is_active integer)
RETURNS TABLE ("WR_MSG_ID" integer, "IS_ACTIVE" integer, "IS_ACTIVE_TEXT" text, "CREATED" timestamp,
               "CUSTOMER_ID" integer, "CUSTOMER_NAME" varchar, "CUSTOMER_EMAIL" varchar, "CUSTOMER_PHONE_NO" varchar,
               "OFFER_ID" integer, "OFFER" varchar, "LOOK_FOR_ID" integer, "LOOK_FOR" varchar, "TEXT" text,
               "REQUEST_ID" integer)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT m.id, m.is_active, CASE WHEN m.is_active = 1 THEN 'Yes' ELSE 'No' END, m.created,
           m.customer_id, c.name, c.email, c.phone_no, m.offer_id, o.value, m.look_for_id, l.value, m.text, q.id
      FROM search_requests q
      JOIN search_res_world_msgs sr ON sr.request_id = q.id
      JOIN world_msgs m ON m.id = sr.wr_msg_id
      LEFT JOIN comp_pers c ON c.id = m.customer_id
      LEFT JOIN offer_look_for o ON o.id = m.offer_id
      LEFT JOIN offer_look_for l ON l.id = m.look_for_id
     WHERE q.user_id = user_id
       AND (coalesce(flt_is_active, -1) = -1 OR m.is_active = flt_is_active)
     ORDER BY q.id, m.id;
END $$;

CREATE FUNCTION "Doc_UpdateSearchRequestCallback"(request_id integer, is_clb integer) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    UPDATE search_requests q SET is_clb = coalesce(is_clb, 0) WHERE q.id = request_id;
    RETURN CASE WHEN FOUND THEN 1 ELSE 0 END;
END $$;

CREATE FUNCTION "Doc_DeleteSearchRequest"(id integer) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    DELETE FROM search_requests q WHERE q.id = id;
    RETURN CASE WHEN FOUND THEN 1 ELSE 0 END;
END $$;

-- All requests of the user; 1 also when there were none.
CREATE FUNCTION "Doc_DeleteSearchRequests"(user_id integer) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    DELETE FROM search_requests q WHERE q.user_id = user_id;
    RETURN 1;
END $$;

--------------------------------------------------------------------------- favourites

-- CUSTOMER_NAME: the favourite's entry, or else the message's customer.
CREATE FUNCTION "Doc_SelectFavoritesList"(user_id integer)
RETURNS TABLE ("ID" integer, "CREATED" timestamp, "COMP_PERS_ID" integer, "CUSTOMER_NAME" varchar,
               "WR_MSG_ID" integer, "OFFER" varchar, "LOOK_FOR" varchar, "TEXT" text)
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY
    SELECT f.id, f.created, coalesce(f.comp_pers_id, m.customer_id), c.name,
           f.wr_msg_id, o.value, l.value, f.text
      FROM favorites f
      LEFT JOIN world_msgs m ON m.id = f.wr_msg_id
      LEFT JOIN comp_pers c ON c.id = coalesce(f.comp_pers_id, m.customer_id)
      LEFT JOIN offer_look_for o ON o.id = m.offer_id
      LEFT JOIN offer_look_for l ON l.id = m.look_for_id
     WHERE f.user_id = user_id
     ORDER BY f.id;
END $$;

-- -2 when the user already has that message as a favourite; 0 ids are stored as NULL.
CREATE FUNCTION "Doc_CreateNewFavorite"(user_id integer, comp_pers_id integer, wr_msg_id integer, text text)
RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    INSERT INTO favorites (user_id, comp_pers_id, wr_msg_id, text)
    VALUES (user_id, nullif(comp_pers_id, 0), nullif(wr_msg_id, 0), text);
    RETURN 1;
EXCEPTION WHEN unique_violation THEN
    RETURN -2;
END $$;

CREATE FUNCTION "Doc_DeleteFavorite"(id integer) RETURNS integer
LANGUAGE plpgsql SET search_path = "DATA-KATALOG" AS $$
#variable_conflict use_variable
BEGIN
    BEGIN
        PERFORM 1 FROM favorites f WHERE f.id = id FOR UPDATE NOWAIT;
    EXCEPTION WHEN lock_not_available THEN
        RETURN -2;
    END;
    DELETE FROM favorites f WHERE f.id = id;
    RETURN CASE WHEN FOUND THEN 1 ELSE 0 END;
END $$;
