"""Stand-in for SQL Server: the TDS 7.4 that SqlClient uses, on 127.0.0.1:14330 (or the port given),
run on SQLite made fresh from schema.sql at each start, rewriting the T-SQL that SQLite lacks."""
import os, re, socketserver, sqlite3, struct, sys, tempfile

REWRITES = [(r'TOP 100 PERCENT', ''), (r'DELETE (\w+)\s+FROM (\w+) \1\b', r'DELETE FROM \2 AS \1'),
            (r'UPDATE (\w+)\s+SET\b(.*?)\bFROM (\w+) \1\b', r'UPDATE \3 AS \1 SET\2')]
COLLATION, XACT = bytes.fromhex('0904d00034'), bytes(8)
# VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS
PRELOGIN = bytes.fromhex('00001a0006 0100200001 0200210001 0300220000 0400220001 ff 000000000000 02 00 00')

def bvar(s): return bytes([len(s)]) + s.encode('utf-16-le')
def done(status, count=0): return struct.pack('<BHHQ', 0xFD, status, 0, count)
def token(kind, body): return bytes([kind]) + struct.pack('<H', len(body)) + body
def env(kind, new, old): return token(0xE3, bytes([kind, len(new)]) + new + bytes([len(old)]) + old)
def text(s): return struct.pack('<H', len(s.encode('utf-16-le'))) + s.encode('utf-16-le')

LOGIN = env(7, COLLATION, b'') + token(0xAD, b'\x01\x74\x00\x00\x04' + bvar('sqlserver.py') + bytes(4)) + done(0)

def rpc(data):  # sp_executesql: statement, declarations, parameters
    pos, params = 6, []
    while pos < len(data):
        name, pos, value = data[pos + 1:pos + 1 + 2 * data[pos]].decode('utf-16-le'), pos + 2 + 2 * data[pos], None
        if data[pos] == 0x26:  # INTN
            size, pos = data[pos + 2], pos + 3
            if size: value = int.from_bytes(data[pos:pos + size], 'little', signed=True)
        elif data[pos] == 0xE7:  # NVARCHAR
            size, pos = struct.unpack_from('<H', data, pos + 8)[0], pos + 10
            if size < 0xFFFF: value = data[pos:pos + size].decode('utf-16-le')
            else: size = 0
        else: raise ValueError('parameter type 0x%02X' % data[pos])
        params.append((name.lstrip('@'), value))
        pos += size
    return params[0][1], dict(params[2:])

def results(cursor):
    if not cursor.description: return done(0x10, max(cursor.rowcount, 0))
    rows = cursor.fetchall()
    ints = [all(type(v) in (int, type(None)) for v in column) for column in zip(*rows)] or [1] * len(cursor.description)
    out = b'\x81' + struct.pack('<H', len(ints)) + b''.join(bytes(4) + b'\x01\x00' + (b'\x26\x04' if i else b'\xe7\x40\x1f' + COLLATION)
                                                          + bvar(column[0]) for column, i in zip(cursor.description, ints))
    for row in rows:
        out += b'\xd1' + b''.join((b'\x00' if v is None else b'\x04' + struct.pack('<i', v)) if i else b'\xff\xff' if v is None else text(v)
                                  for v, i in zip(row, ints))
    return out + done(0x10, len(rows))

class Handler(socketserver.BaseRequestHandler):
    def handle(self):
        db, stream = sqlite3.connect(DB, isolation_level=None, timeout=30), self.request.makefile('rb')
        while True:
            data, status = b'', 0
            while not status & 1:
                head = stream.read(8)
                if len(head) < 8: return
                kind, status, size = struct.unpack('>BBH', head[:4])
                data += stream.read(size - 8)
            try:
                if kind in (1, 3, 14): data = data[struct.unpack_from('<I', data)[0]:]
                if kind in (16, 18): out = LOGIN if kind == 16 else PRELOGIN
                elif kind == 14:  # 5 begin, 7 commit, 8 rollback
                    db.execute({5: 'BEGIN IMMEDIATE', 7: 'COMMIT', 8: 'ROLLBACK'}[data[0]])
                    out = (env(8, XACT, b'') if data[0] == 5 else env(10 if data[0] == 7 else 9, b'', XACT)) + done(0)
                else:
                    sql, params = rpc(data) if kind == 3 else (data.decode('utf-16-le'), {})
                    for pattern, replacement in REWRITES: sql = re.sub(pattern, replacement, sql, flags=re.S)
                    out = results(db.execute(sql, params))
            except Exception as e:
                out = token(0xAA, struct.pack('<IBBH', 50000, 1, 16, len(str(e))) + str(e).encode('utf-16-le') + bvar('') * 2 + bytes(4)) + done(2)
            for i in range(0, len(out), 4088):
                self.request.sendall(struct.pack('>BBHHBB', 4, i + 4088 >= len(out), len(out[i:i + 4088]) + 8, 0, 1, 0) + out[i:i + 4088])

if __name__ == '__main__':
    DB = tempfile.mkstemp(suffix='.db')[1]
    with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', 'schema.sql')) as schema:
        sqlite3.connect(DB).executescript(schema.read())
    socketserver.ThreadingTCPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 14330), Handler).serve_forever()
