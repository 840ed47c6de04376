-- lorvimex catalogue: what a first start needs.
SET search_path = "DATA-KATALOG";

INSERT INTO settings (id, max_upload_image_size, min_client_version) VALUES (1, 102400, 0.1);

INSERT INTO countries (name) VALUES
    ('Australia'), ('Brazil'), ('Canada'), ('China'), ('France'), ('Germany'),
    ('India'), ('Italy'), ('Japan'), ('Spain'), ('United Kingdom'), ('United States');

INSERT INTO industries_std (name) VALUES
    ('Agriculture'), ('Construction'), ('Education'), ('Energy'), ('Finance'), ('Food & Beverage'),
    ('Health Care'), ('Information Technology'), ('Manufacturing'), ('Real Estate'), ('Retail'),
    ('Transportation & Logistics');
