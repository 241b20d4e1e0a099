CREATE TABLE IF NOT EXISTS supplier (id INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(255) NOT NULL);
CREATE TABLE IF NOT EXISTS product (id_product INT NOT NULL, id_product_attribute INT DEFAULT 0,
  reference VARCHAR(64), category_name VARCHAR(255), name VARCHAR(255), combination_name VARCHAR(255), ean13 VARCHAR(13),
  supplier_link VARCHAR(1024), stock_location VARCHAR(64), stock_location_alternative VARCHAR(64),
  minimum_quantity_red INT DEFAULT 0, minimum_quantity_yellow INT DEFAULT 0,
  price DECIMAL(20,6) DEFAULT 0, cost_price DECIMAL(20,6) DEFAULT 0,
  quantity INT DEFAULT 0, on_the_way INT DEFAULT 0, active TINYINT(1) DEFAULT 1,
  reserved_quantity INT DEFAULT 0, comment TEXT, PRIMARY KEY (id_product, id_product_attribute));
CREATE TABLE IF NOT EXISTS purchase_order (id INT AUTO_INCREMENT PRIMARY KEY, order_id VARCHAR(64), supplier_id INT NOT NULL,
  order_date DATETIME NOT NULL, received_date DATETIME NULL, status VARCHAR(16) NOT NULL, invoice_no VARCHAR(64),
  freight DECIMAL(20,6) DEFAULT 0, subtotal DECIMAL(20,6) DEFAULT 0,
  tax DECIMAL(20,6) DEFAULT 0, total DECIMAL(20,6) DEFAULT 0);
CREATE TABLE IF NOT EXISTS purchase_order_detail (id INT AUTO_INCREMENT PRIMARY KEY, id_purchase_order INT NOT NULL,
  id_product INT NOT NULL, id_product_attribute INT DEFAULT 0, quantity INT DEFAULT 0,
  stock_quantity INT DEFAULT 0, quantity_received INT DEFAULT 0,
  cost_price DECIMAL(20,6) DEFAULT 0, KEY (id_purchase_order));
CREATE TABLE IF NOT EXISTS employee (id_employee INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(64) NOT NULL UNIQUE,
  password CHAR(64) NOT NULL, tabs TEXT);
