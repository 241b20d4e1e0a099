-- Run after Schema.sql; INSERT IGNORE makes it rerunnable.
INSERT IGNORE INTO supplier VALUES (1, 'Nordic Textiles'), (2, 'Home Goods Wholesale'), (3, 'Print House');
INSERT IGNORE INTO product VALUES
  (1, 0, 'TS-001', 'Clothing', 'T-shirt', '', '5701234000011', 'https://nordic.example/ts', 'A1', 'B1', 2, 5, 99, 40, 12, 10, 1, 1, NULL),
  (2, 1, 'HD-002-S', 'Clothing', 'Hoodie', 'Size - S', '5701234000028', 'https://nordic.example/hd', 'A2', '', 1, 3, 299, 110, 3, 5, 1, 0, NULL),
  (2, 2, 'HD-002-M', 'Clothing', 'Hoodie', 'Size - M', '5701234000035', 'https://nordic.example/hd', 'A2', '', 1, 3, 299, 110, 7, 0, 1, 2, NULL),
  (3, 0, 'MG-003', 'Home', 'Mug', '', '5701234000042', '', 'C1', '', 4, 8, 59, 18.5, 25, 0, 1, 0, 'Fragile'),
  (4, 0, 'PS-004', 'Home', 'Poster', '', '5701234000059', '', 'C2', 'D1', 0, 2, 149, 35, 0, 0, 0, 0, NULL),
  (5, 0, 'CP-005', 'Accessories', 'Cap', '', '5701234000066', '', 'A3', '', 2, 4, 129, 45, 9, 0, 1, 0, NULL);
INSERT IGNORE INTO purchase_order VALUES (1, 'PO-1001', 1, '2024-05-02 10:00:00', NULL, 'Waiting', '', 0, 950, 237.5, 1187.5);
INSERT IGNORE INTO purchase_order_detail VALUES (1, 1, 1, 0, 10, 12, 0, 40), (2, 1, 2, 1, 5, 3, 0, 0);
INSERT IGNORE INTO employee VALUES (1, 'admin', SHA2('admin', 256), 'AdminSupplyOrders,AdminStock');
